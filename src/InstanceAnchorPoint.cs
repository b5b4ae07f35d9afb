/*
 * Stores route waypoints between rooms, read from the child transforms of this component's object.
 * CollectPoints parses the child names into anchors, and GetPoints turns one entry into an ordered
 * array. The static GetPath fetches such an array from a room located through InstanceMap. In edit
 * mode, Update redraws each route as debug lines joined to the nearest arrest points of both
 * rooms.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Logic;
using UnityEngine;

[ExecuteInEditMode]
public class InstanceAnchorPoint : MonoBehaviour {
	// key toRno, value ((key, value): (index, position))
	[SerializeField]
	public Dictionary<int, Dictionary<int, Vector3>> anchors = new Dictionary<int, Dictionary<int, Vector3>>();
	
	public int rno {
		// The room number is the parent object's name parsed as an integer; a non-numeric name
		// throws.
		get{ return Convert.ToInt32(transform.parent.name); }
	}
	
	private void Awake(){
		// Collection is handed to Scheduler.Call rather than run inline in Awake.
		Scheduler.Call (delegate() {
			CollectPoints ();
		});
	}

	public Vector3[] GetPoints(int toRno){
		if (!anchors.ContainsKey (toRno)) {
			return null;
		}
		
		List<Vector3> tempps = new List<Vector3> ();
		// Inner keys are read as 1 to Count, so they must run contiguously from 1; a gap throws
		// KeyNotFoundException.
		for (int i = 1; i <= anchors[toRno].Count; ++i) {
			tempps.Add(anchors[toRno][i]);
		}
		
		return tempps.ToArray ();
	}
	
	private void Update(){
		if (Application.isPlaying) { return; }
		
		CollectPoints ();
		
		
		foreach(int key in anchors.Keys){
			Vector3[] ps = GetPoints (key);
			// A Vector3.zero result from GetNearestPoint means no arrest points were found, so the
			// connecting line is skipped.
			Vector3 fromPoint = InstanceAnchorPoint.GetNearestPoint (ps[0], InstanceMap.GetArrestPoints(rno));
			Vector3 toPoint = InstanceAnchorPoint.GetNearestPoint (ps[ps.Length - 1], InstanceMap.GetArrestPoints(key));
			
			for(int i = 0; i < ps.Length - 1; ++i){
				Debug.DrawLine(ps[i], ps[i+1], Color.white);
			}
			if(fromPoint != Vector3.zero){ Debug.DrawLine(fromPoint, ps[0], Color.white); }
			if (toPoint != Vector3.zero) { Debug.DrawLine(toPoint, ps[ps.Length - 1], Color.white); }
		}
	}
	
	/// <summary>
	/// Linear scan that keeps the first closest point on ties. Null or empty input returns
	/// Vector3.zero.
	/// </summary>
	public static Vector3 GetNearestPoint(Vector3 p, Vector3[] list){
		if (list == null || list.Length == 0) {
			return Vector3.zero;
		}
		
		Vector3 lastPoint = list [0];
		float dis = Vector3.Distance (p, lastPoint);
		for (int i = 1; i < list.Length; ++i) {			
			if(dis > Vector3.Distance(p, list[i])){
				lastPoint = list[i];
				dis = Vector3.Distance(p, list[i]);
			}
		}
		
		return lastPoint;
	}
	
	public static List<Vector3> GetPath(int fromRno, int toRno){
		GameObject fromRoom = InstanceMap.FindRoom (fromRno).gameObject;
		Vector3[] ps;
		
		// GetComponentInChildren skips inactive objects by default. An inactive room is therefore
		// switched on for the lookup and switched back off afterwards.
		if (fromRoom.activeInHierarchy) {
			ps = fromRoom.GetComponentInChildren<InstanceAnchorPoint> ().GetPoints(toRno);
		} else {
			fromRoom.SetActive (true);
			ps = fromRoom.GetComponentInChildren<InstanceAnchorPoint> ().GetPoints(toRno);
			fromRoom.SetActive(false);
		}
		
		if (ps == null) {
			return null;
		}
		
		return new List<Vector3>(ps);
		
	}
	
	// 收集锚点信息
	public void CollectPoints(){
		anchors.Clear ();
		foreach (Transform child in transform) {
			// A child named "3_1" lands in anchors[3][1], and both parts must parse as integers.
			// The z coordinate is flattened to 0, and a repeated name overwrites the earlier
			// entry.
			string[] ss = GameUtil.Explode(child.name, "_");			
			int fromRno = Convert.ToInt32 (ss [0]);
			int toRno = Convert.ToInt32 (ss [1]);
			
			if (!anchors.ContainsKey(fromRno)) {
				anchors[fromRno] = new Dictionary<int, Vector3>();
			}
			
			anchors[fromRno][toRno] = new Vector3(child.transform.position.x, child.transform.position.y, 0);
		}
	}
}
