/*
 * Moves this object each frame to the local player's character model, and carries a list of extra
 * cameras along with it. Awake starts a coroutine that waits for two named camera objects and adds
 * their cameras to otherCameras. Update does nothing while Terrain.mapId is -1. Otherwise it calls
 * SetPos, which clamps the local position to the map bounds on non-mobile platforms and then
 * copies the world position to each non-null camera.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Logic;

[ExecuteInEditMode]
public class FollowControllerInCity : MonoBehaviour
{
    public Transform target;
    public Transform ground;
    public Transform building;
    public Transform mask;
    public Camera[] otherCameras;

	public static FollowControllerInCity instance;

	private void Awake()
	{
		instance = this;
		
		Coroutine.DispatchService(_AddModelCamera(), gameObject);
	}


	void Start() 
	{
		Scheduler.Call(() =>
		{
		});
	}

	private void Update() 
	{
		Scheduler.Call(() =>
		{
			if (Terrain.mapId == -1)
			{
				return;
			}
			// The model is looked up only while target is null, so if the model is destroyed it is
			// found again.
			if (target == null && null != CharModel.FindModel(Logic.ME.GetRid()))
			{
				target = CharModel.FindModel(Logic.ME.GetRid()).transform;
			}

			if (target != null)
			{		
				SetPos(target.position);
			}
			
		});
	}

    private IEnumerator _AddModelCamera()
    {
        GameObject o = GameObject.Find("/模型/模型相机");
        // Polls once per frame until the object exists.
        while (null == o)
        {
            yield return null;
            o = GameObject.Find("/模型/模型相机");
        }

        List<Camera> list = new List<Camera>(otherCameras);
        list.Add(o.GetComponent<Camera>());

        o = GameObject.Find("/模型/模态相机");
        while (null == o)
        {
            yield return null;
            o = GameObject.Find("/模型/模态相机");
        }
        list.Add(o.GetComponent<Camera>());

        otherCameras = list.ToArray();
    }

	Vector3 SetPos(Vector3 target)
	{
		int max_x = Terrain.width * 32;
		int max_y = Terrain.height * 32;
		
		int grid_w = Screen.width / 2;
		int grid_h = 384;
		
		// Example: a terrain width of 100 gives max_x 3200. At scale 2 on a 1280-pixel screen,
		// grid_w is 640 and max_x1 is 960, so x stays between 640 and 960.
		int max_x1 = (int)(max_x/Map.scale - grid_w);
		int max_y1 = (int)(max_y/Map.scale - grid_h);
		if (max_x1 < grid_w) max_x1 = grid_w;
		if (max_y1 < grid_h) max_y1 = grid_h;
	
		transform.position = new Vector3(target.x,target.y,transform.position.z);
		
		Vector3 var = transform.localPosition;
		if (Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android)
		{
			if (var.x < grid_w) var.x = grid_w;
			else if (var.x >max_x1) var.x = max_x1;
			
			if (var.y < grid_h) var.y = grid_h;
			else if (var.y > max_y1) var.y = max_y1;
			
			transform.localPosition = var;
		}
		
		foreach (var camera in otherCameras)
    	{
            if (camera != null)
            {
                camera.transform.position = transform.position;
            }
        }
	    return var;
	}
}
