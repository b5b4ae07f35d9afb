/*
 * Plans player movement between rooms in two steps. A breadth-first search over
 * TaskInstanceM.GetLogicMap gives the sequence of rooms to cross. The second overload turns that
 * sequence into world points: the nearest arrest point, each room's first arrest point, the anchor
 * waypoints between consecutive rooms and finally the destination. It also records which room owns
 * each point and trims the path with IsInLine, so the path starts past the model and stops at the
 * destination.
 */
using System.Collections.Generic;
using UnityEngine;
using Logic;
using System;

public class TaskInstancePathing
{
    /// <summary>
    /// Returns null for the same room or an unreachable one. The result excludes fromRno and ends
    /// with toRno. The target counts even if CheckEnter would reject it, because it is tested
    /// first. Example: A→B→C gives visits [A,B,C] and parents [0,0,1]; walking back from C yields
    /// C, B, then reversed [B,C].
    /// </summary>
    public static List<int> FindPath(int fromRno, int toRno)
    {
        if (fromRno == toRno)
        {
            return null;
        }

        List<int> rnoVisits = new List<int>();
        // Parallel to rnoVisits: entry i holds the index of the room from which room i was
        // reached.
        List<int> frmoRno = new List<int>();

        rnoVisits.Add(fromRno);
        frmoRno.Add(0);   // 父访问点cursor

        bool found = false;
        for (int cursor = 0; cursor < rnoVisits.Count && !found; cursor++)
        {
            int curr = rnoVisits[cursor];
            foreach (int neighbor in TaskInstanceM.GetLogicMap(curr))
            {
                if (rnoVisits.Contains(neighbor))
                {
                    continue;
                }
                if (neighbor == toRno)
                {
                    rnoVisits.Add(neighbor);
                    frmoRno.Add(cursor);
                    found = true;
                    break;
                }
                if (TaskInstanceM.CheckEnter(neighbor) == false)
                {
                    continue;
                }
                rnoVisits.Add(neighbor);
                frmoRno.Add(cursor);
            }
        }
        if (!found)
        {
            return null;
        }

        List<int> path = new List<int>();
        int pos = rnoVisits.Count - 1;
        while (pos != 0)
        {
            path.Add(rnoVisits[pos]);
            pos = frmoRno[pos];
        }
        path.Reverse();
        return path;
    }

    /// <summary>
    /// Expects a non-empty roomPath, because the destination is mapped to its last room further
    /// down.
    /// </summary>
    public static List<Vector3> FindPath(List<int> roomPath, Vector3 dstPos, int currRno, out Dictionary<Vector3, int> pos2rno)
    {
        pos2rno = new Dictionary<Vector3, int>();

        Vector3 modelPos = CharModel.FindModel(ME.GetRid()).transform.position;
        Vector3 nearestPoint = TaskInstanceAnchorPoint.GetNearestPoint(modelPos, TaskInstanceArrestPoint.GetPoints(currRno));
        List<Vector3> path = new List<Vector3>();
        path.Add(nearestPoint);		// 加上线路
        path.Add(TaskInstanceArrestPoint.GetPoints(currRno)[0]);

        for (int i = 0; i < roomPath.Count; i++)
        {
            int fromRno;
            int toRno = roomPath[i];
            if (i == 0)
            {
                fromRno = currRno;
            }
            else
            {
                fromRno = roomPath[i - 1];
            }
            // Waypoints are stored per room toward a neighbour; when fromRno has none, toRno's
            // waypoints toward fromRno are added in reverse order.
            List<Vector3> anchors = TaskInstanceAnchorPoint.GetPath(fromRno, toRno);
            if (anchors != null && anchors.Count > 0)
            {
                path.AddRange(anchors);
            }
            else
            {
                anchors = TaskInstanceAnchorPoint.GetPath(toRno, fromRno);
                if (anchors != null)
                {
                    for (int j = anchors.Count - 1; j >= 0; j--)
                    {
                        path.Add(anchors[j]);
                    }
                }
            }
            path.Add(TaskInstanceArrestPoint.GetPoints(toRno)[0]);

            // Each room left behind is keyed by its first arrest point; the last room's arrest
            // points and the destination are added after the loop.
            pos2rno[TaskInstanceArrestPoint.GetPoints(fromRno)[0]] = fromRno;
        }

        if (roomPath.Count > 0)
        {
            foreach(Vector3 v in TaskInstanceArrestPoint.GetPoints(roomPath[roomPath.Count-1]))
            {
				if(v != dstPos)
				{
					pos2rno[v] = roomPath[roomPath.Count - 1];
				}
            }
        }
		pos2rno[dstPos] = roomPath[roomPath.Count - 1];
        path.Add(dstPos);

        // 当前位置与下一个点在一条线上，则回退一个点
        for (int i = path.Count - 1; i >= 1; i--)
        {
            if (IsInLine(path[i - 1], path[i], modelPos) == false)
            {
                continue;
            }
            path = path.GetRange(i, path.Count - i);
            break;
        }

        // 目标点在一个线上，则从直线开始剪到目标点
        for (int i = 0; i < path.Count; i++)
        {
            // The first segment, with the model as the start of segment 0, that contains the
            // destination ends the path there. Example: with the destination on P0–P1 the path
            // becomes [P0, destination].
            Vector3 start = modelPos;
            Vector3 end = path[i];
            if (i > 0)
            {
                start = path[i - 1];
            }
            if (IsInLine(start, end, dstPos) == false)
            {
                continue;
            }
            path = path.GetRange(0, i);
            path.Add(dstPos);
            break;
        }
        return path;
    }

    /// <summary>
    /// Tolerance is 0.05. After a bounding-box test, a near-vertical segment is judged by x alone.
    /// Otherwise, the slope from start to pos is extended to end's x (or to end's y when steeper
    /// than 1) and compared with end. Example: start (0,0), end (2,2), pos (1,1.02) gives k 1.02,
    /// calcX about 1.96, within 0.05, so true.
    /// </summary>
    private static bool IsInLine(Vector3 start, Vector3 end, Vector3 pos)
    {
        // 以防万一
        if (start == pos || end == pos)
        {
            return true;
        }

        float thre = 50 / 1000f;
        if (pos.x < Mathf.Min(start.x, end.x) - thre || pos.x > Mathf.Max(start.x, end.x) + thre
            || pos.y < Mathf.Min(start.y, end.y) - thre || pos.y > Mathf.Max(start.y, end.y) + thre)
        {
            return false;
        }

        if (Mathf.Abs(start.x - end.x) < thre)
        {
            return Mathf.Abs(pos.x - start.x) < thre || Mathf.Abs(pos.x - end.x) < thre;
        }

        float k = Mathf.Abs((pos.y - start.y) / (pos.x - start.x));
        if (k <= 1)
        {
            float calcY = ((pos.y - start.y) / (pos.x - start.x)) * (end.x - start.x) + start.y;
            return Mathf.Abs(calcY - end.y) < thre;
        }
        else
        {
            float calcX = ((pos.x - start.x) / (pos.y - start.y)) * (end.y - start.y) + start.x;
            return Mathf.Abs(calcX - end.x) < thre;
        }
    }
}
