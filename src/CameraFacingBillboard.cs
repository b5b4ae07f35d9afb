/*
 * Turns the object every frame to face the main camera, which Start captures.
 */
using UnityEngine;

public class CameraFacingBillboard : MonoBehaviour

{
    public Camera cameraToLookAt;
    void Start()
    {
        cameraToLookAt = Camera.main;
    }

    void Update()
    {
        Scheduler.Call(new Scheduler.SafeCallFunc(() => {
        transform.LookAt(cameraToLookAt.transform.position);
      }));
    }
}
