/*
 * Holds a room's arrest points. In edit mode, Update rebuilds points from children named 1, 2 and
 * so on, and marks each point with red debug lines. GetPoints finds a room's component, caches its
 * points on the InstanceRoom and returns them.
 */
using System.Collections.Generic;
using System.Linq;
using Logic;
using UnityEngine;

[ExecuteInEditMode]
public class InstanceArrestPoint : MonoBehaviour {
	public Vector3[] points;
	
	private void Update(){
		if (Application.isPlaying) { return; }
		
		List<Vector3> ps = new List<Vector3> ();
		
		// Children are looked up by the names "1" through childCount, so points keep that numeric
		// order. A missing name gives a null child and throws.
		for (int i = 1; i <= transform.childCount; ++i) {
			Transform child = transform.FindChild (i.ToString());
			ps.Add (new Vector3(child.transform.position.x, child.transform.position.y, 0));
		}
		
		points = ps.ToArray ();
		
		foreach (Vector3 p in points) {
			// The six lines join every pair of the four corners 0.02 from p, drawing a square with
			// both diagonals.
			float arm = 0.02f;
			Debug.DrawLine (p - new Vector3(arm, arm), p + new Vector3(arm, arm), Color.red);
			Debug.DrawLine (p - new Vector3(arm, arm), p - new Vector3(arm, -arm), Color.red);
			Debug.DrawLine (p - new Vector3(arm, arm), p + new Vector3(arm, -arm), Color.red);
			Debug.DrawLine (p - new Vector3(arm, -arm), p + new Vector3(arm, -arm), Color.red);
			Debug.DrawLine (p - new Vector3(arm, -arm), p + new Vector3(arm, arm), Color.red);
			Debug.DrawLine (p + new Vector3(arm, -arm), p + new Vector3(arm, arm), Color.red);
		}
		
	}
	
	public static Vector3[] GetPoints(int rno){
		InstanceArrestPoint comp = null;
		
		InstanceRoom room = InstanceMap.FindRoom (rno);
		// A missing room logs an error and returns a single zero point rather than null.
		if (room == null) {
			Debug.LogError (string.Format("房间{0}不存在", rno));
			return new Vector3[]{Vector3.zero};
		}
		
		GameObject roomObj = room.gameObject;
		
		// Cached points win, so later edits to the component are not seen.
		if (room.ArrestPoints != null) {
			return room.ArrestPoints;
		}
		
		
		if (roomObj.activeInHierarchy) {
			if (Application.isPlaying) {
				comp = U3DUtil.GetComponentInChildren<InstanceArrestPoint> (roomObj);
			} else {
				//  editor模式下，可能找不到
				if (GameObject.Find ("Map/格子/格子元素/" + rno) != null) {
					comp = GameObject.Find ("Map/格子/格子元素/" + rno).GetComponentInChildren<InstanceArrestPoint> ();
				}
			}
		} else {
			// GameObject.Find and GetComponentInChildren skip inactive objects, so the room is
			// activated for the lookup and deactivated afterwards.
			roomObj.SetActive (true);
			if (Application.isPlaying) {
				comp = U3DUtil.GetComponentInChildren<InstanceArrestPoint> (roomObj);
			} else {
				//  editor模式下，可能找不到
				if (GameObject.Find ("Map/格子/格子元素/" + rno) != null) {
					comp = GameObject.Find ("Map/格子/格子元素/" + rno).GetComponentInChildren<InstanceArrestPoint> ();
				}
			}
			roomObj.SetActive (false);
		}
		
		// Failure returns null without caching, so the next call searches again.
		if (comp == null || comp.points.Length == 0) {
			Debug.LogError("副本房间没有驻点：" + rno);
			return null;
		}
		
		room.ArrestPoints = comp.points;
		return comp.points;
	}
}
