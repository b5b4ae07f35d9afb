/*
 * Keeps one room's arrest points, read from children named "1", "2", … in edit mode, where each
 * frame they are stored in the serialized points array with z set to 0 and marked in red. At play
 * time Update returns at once, so points holds whatever was saved in the editor. GetPoints finds
 * the component for a room number, switching an inactive room on for the lookup, and returns that
 * array.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class TaskInstanceArrestPoint : MonoBehaviour
{
    public Vector3[] points;

    void Update()
    {
        if (Application.isPlaying)
        {
            return;
        }
        List<Vector3> v = new List<Vector3>();
        // Children must be named exactly 1..childCount; a missing name makes FindChild return null
        // and the next line throws.
        for (int i = 1; i <= transform.childCount; i++)
        {
            Transform t = transform.FindChild(i.ToString()); // GetChild是按编辑的先后顺序，不是按名字
            v.Add(new Vector3(t.transform.position.x, t.transform.position.y, 0));
        }
        points = v.ToArray();

        foreach (Vector3 p in points)
        {
            // s is 0.02, half the marker size. The six lines join every pair of the four corners,
            // giving a square with both diagonals.
            float s = 20f / 1000;
            Debug.DrawLine(p - new Vector3(s, s), p + new Vector3(s, s), Color.red);
            Debug.DrawLine(p - new Vector3(s, s), p - new Vector3(s, -s), Color.red);
            Debug.DrawLine(p - new Vector3(s, s), p + new Vector3(s, -s), Color.red);
            Debug.DrawLine(p - new Vector3(s, -s), p + new Vector3(s, -s), Color.red);
            Debug.DrawLine(p - new Vector3(s, -s), p + new Vector3(s, s), Color.red);
            Debug.DrawLine(p + new Vector3(s, -s), p + new Vector3(s, s), Color.red);
        }
    }

    /// <summary>
    /// For an unknown room it logs an error and returns a single zero, so callers that index [0]
    /// still get a value. An empty points array is logged but still returned.
    /// </summary>
    public static Vector3[] GetPoints(int rno)
    {
        TaskInstanceArrestPoint ap = null;

        TaskInstanceRoom roomOb = TaskInstanceMap.FindRoom(rno);
        if (roomOb == null)
        {
            Debug.LogError(string.Format("找不到副本房间：{0}", rno));
            return new Vector3[] { Vector3.zero };
        }

        GameObject go = TaskInstanceMap.FindRoom(rno).gameObject;
        if (go.activeInHierarchy)
        {
            if (Application.isPlaying)
            {
                ap = U3DUtil.GetComponentInChildren<TaskInstanceArrestPoint>(TaskInstanceMap.FindRoom(rno).gameObject);
            }
            else
            {
                // In the editor the component is found by hierarchy path instead. GameObject.Find
                // only sees active objects, which is why the room is activated before this branch
                // runs.
                ap = GameObject.Find("Map/格子/格子元素/" + rno).GetComponentInChildren<TaskInstanceArrestPoint>();
            }
        }
        else
        {
            go.SetActive(true);
            if (Application.isPlaying)
            {
                ap = U3DUtil.GetComponentInChildren<TaskInstanceArrestPoint>(TaskInstanceMap.FindRoom(rno).gameObject);
            }
            else
            {
                ap = GameObject.Find("Map/格子/格子元素/" + rno).GetComponentInChildren<TaskInstanceArrestPoint>();
            }
            go.SetActive(false);
        }
        if (ap.points.Length == 0)
        {
            Debug.LogError("副本房间没有驻点：" + rno);
        }
        return ap.points;
    }
}
