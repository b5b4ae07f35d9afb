/*
 * Each frame, moves this object to the target's x and y at z 0, unless its InstanceShakeCtr is
 * playing, then copies its position to every listed camera. Awake stores the static instance and
 * adds a shake controller if none exists. InitPos snaps the object and the cameras to
 * CharModel.CalcInstancePosition(null).
 */
using UnityEngine;
using Logic;

[ExecuteInEditMode]
public class InstanceFollowCtr : MonoBehaviour
{
    public static InstanceFollowCtr instance;

    // 相机跟随目标
    public Transform target;
    // 跟随的主相机
    public Camera[] cameras;

    void Awake()
    {
        Scheduler.Call(new Scheduler.SafeCallFunc(() =>
        {
            instance = this;

            // 抖动控制
            if (GetComponent<InstanceShakeCtr>() == null)
            {
                gameObject.AddComponent<InstanceShakeCtr>();
            }
        }
        ));
    }

	// Update is called once per frame
	void Update () 
    {
        Scheduler.Call(new Scheduler.SafeCallFunc(()=>{
            // While the shake controller is playing, the target is not followed, but the cameras
            // still copy this object's position.
            if (target != null && !GetComponent<InstanceShakeCtr>().IsPlaying)
            {
                transform.position = new Vector3(target.position.x, target.position.y, 0);
            }
            foreach (Camera camera in cameras)
            {
                camera.transform.position = transform.position;
            }
        }
        ));
	}

    public void InitPos()
    {
        Vector3 vec = CharModel.CalcInstancePosition(null);
        transform.position = new Vector3(vec.x, vec.y, 0);

        foreach (Camera camera in cameras)
        {
            camera.transform.position = transform.position;
        }
    }
}
