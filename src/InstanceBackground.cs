/*
 * Keeps this background at the map camera's x and y, keeping its own z, and at wake-up tells every
 * child texture loader to show its low version; both steps go through Scheduler.Call and also run
 * in the editor.
 */
using UnityEngine;
using Logic;

[ExecuteInEditMode]
public class InstanceBackground : MonoBehaviour
{
    public Camera mapCamera;

	// Use this for initialization
	void Awake()
    {
        Scheduler.Call(new Scheduler.SafeCallFunc(()=>{
            foreach (InstanceTextureLoader loader in U3DUtil.GetComponentsInChildren<InstanceTextureLoader>(gameObject))
            {
                loader.ShowLow();
            }
        }
        ));
	}

    // Update is called once per frame
    void LateUpdate()
    {
        Scheduler.Call(new Scheduler.SafeCallFunc(()=>{
            transform.position = new Vector3(mapCamera.transform.position.x, mapCamera.transform.position.y, transform.position.z);
        }
        ));
    }

}
