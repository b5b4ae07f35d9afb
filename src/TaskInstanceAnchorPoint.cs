/*
 * Builds, for one room, ordered world-space waypoints toward each neighbouring room from its child
 * transforms and exposes them to the pathing code. Child names are split on "_": the first part is
 * the outer key that GetPoints looks up, the second is a 1-based sequence index, and z is
 * flattened to 0. In edit mode, Update re-collects every frame and draws white lines from this
 * room's nearest arrest point, through the waypoints, to the target room's nearest arrest point.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Logic;

[ExecuteInEditMode]
public class TaskInstanceAnchorPoint : MonoBehaviour
{
    /// <summary>
    /// Outer key is the first part of a child's name and inner key the second. GetPoints reads
    /// inner keys 1..Count, so they must run without gaps or the lookup throws.
    /// </summary>
    [SerializeField]    // 为了在编辑模式下能够保存
    public Dictionary<int, Dictionary<int, Vector3>> anchors = new Dictionary<int, Dictionary<int, Vector3>>();

    /// <summary>
    /// The parent object must be named with a numeric room number, otherwise Convert.ToInt32 throws
    /// a FormatException.
    /// </summary>
    public int rno
    {
        get { return Convert.ToInt32(transform.parent.name); }
    }

    void Awake()
    {
        Scheduler.Call(() =>
        {
            CollectPoints();
        });
    }

    /// <summary>
    /// Returns null when the room has no entry; otherwise returns the points in sequence order.
    /// Example: children "3_1" and "3_2" make GetPoints(3) return the positions of "3_1" then
    /// "3_2".
    /// </summary>
    public Vector3[] GetPoints(int toRno)
    {
        if (anchors.ContainsKey(toRno) == false)
        {
            return null;
        }
        List<Vector3> v = new List<Vector3>();
        for (int i = 1; i <= anchors[toRno].Count; i++)
        {
            v.Add(anchors[toRno][i]);
        }
        return v.ToArray();
    }

    void Update()
    {
        if (Application.isPlaying)
        {
            return;
        }
        CollectPoints();
        foreach (int toRno in anchors.Keys)
        {
            Vector3[] points = GetPoints(toRno);
            // GetNearestPoint returns Vector3.zero for a null or empty list, and GetArrestPoints
            // returns a single zero for an unknown room, so the zero checks below skip the
            // connecting line in both cases.
            Vector3 start = GetNearestPoint(points[0], TaskInstanceMap.GetArrestPoints(rno));
            Vector3 end = GetNearestPoint(points[points.Length - 1], TaskInstanceMap.GetArrestPoints(toRno));

            for (int i = 0; i < points.Length - 1; i++)
            {
                Debug.DrawLine(points[i], points[i + 1], Color.white);
            }
            if (start != Vector3.zero)
            {
                Debug.DrawLine(start, points[0], Color.white);
            }
            if (end != Vector3.zero)
            {
                Debug.DrawLine(end, points[points.Length - 1], Color.white);
            }
        }
    }

    /// <summary>
    /// Linear scan that keeps the first of equally near points. Callers treat Vector3.zero as "no
    /// point".
    /// </summary>
    public static Vector3 GetNearestPoint(Vector3 p, Vector3[] list)
    {
        if (list == null || list.Length == 0)
        {
            return Vector3.zero;
        }
        Vector3 ret = list[0];
        float distance = Vector3.Distance(p, ret);
        for (int i = 1; i < list.Length; i++)
        {
            if (distance > Vector3.Distance(p, list[i]))
            {
                ret = list[i];
                distance = Vector3.Distance(p, list[i]);
            }
        }
        return ret;
    }

    public static List<Vector3> GetPath(int fromRno, int toRno)
    {
        GameObject go = TaskInstanceMap.FindRoom(fromRno).gameObject;
        Vector3[] ret;
        // GetComponentInChildren without arguments skips inactive objects, so an inactive room is
        // switched on for the lookup and switched back off.
        if (go.activeInHierarchy)
        {
            ret = go.GetComponentInChildren<TaskInstanceAnchorPoint>().GetPoints(toRno);
        }
        else
        {
            go.SetActive(true);
            ret = go.GetComponentInChildren<TaskInstanceAnchorPoint>().GetPoints(toRno);
            go.SetActive(false);
        }

        if (ret == null)
        {
            return null;
        }
        return new List<Vector3>(ret);
    }

    void CollectPoints()
    {
        // Clearing first makes renamed or deleted children disappear, and a later duplicate name
        // overwrites an earlier one.
        anchors.Clear();
        foreach (Transform child in transform)
        {
            string[] keys = GameUtil.Explode(child.name, "_");
            int fromRno = Convert.ToInt32(keys[0]);
            int toRno = Convert.ToInt32(keys[1]);
            if (anchors.ContainsKey(fromRno) == false)
            {
                anchors[fromRno] = new Dictionary<int, Vector3>();
            }
            anchors[fromRno][toRno] = new Vector3(child.transform.position.x, child.transform.position.y, 0);
        }
    }
}
