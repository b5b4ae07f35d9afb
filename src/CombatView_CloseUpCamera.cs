/*
 * Each frame schedules a Scheduler.Call that finds the object named CloseUpCamera, turns it toward
 * target if isFace2TargetForever is set, and stores its offset from target; nothing happens while
 * either is missing.
 */
using UnityEngine;
using Logic;

public class CombatView_CloseUpCamera : MonoBehaviour {
	
	//摄像机的相对偏移坐标
	public Vector3 offset;
	public Transform target;
	
	//是否每帧都让摄像机看向一个target
	public bool isFace2TargetForever;
	
	//动态修改摄像机位置
	void Update ()
	{
	    Scheduler.Call (delegate {
	        GameObject go = GameObject.Find("CloseUpCamera");
	        
	        if(go == null){
	            return;
	        }
	        
	        if(target == null) {
	            return;
	        }
	        
	        if(isFace2TargetForever)
	        {
	            go.transform.LookAt (target); 
	        }
	        
	        offset = go.transform.position - target.position;
	    });
	}
}
