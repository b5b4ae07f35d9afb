/*
 * Finds routes across the instance map. The integer FindPath runs a breadth-first search over
 * InstanceM.GetLogicMap links to get a sequence of room numbers. The list-based FindPath turns
 * that sequence into world positions from arrest and anchor points, then trims points that the
 * model or the destination already lie on, using IsInLine.
 */
using UnityEngine;
using System.Collections.Generic;

public class InstancePathing {
    // path[0] == fromRno 且 path[-1] == toRno
    public static List<int> FindPath(int fromRno, int toRno) {
        // The same room gives null, just as an unreachable room does.
        if (fromRno == toRno) { return null; }
        List<int> saveList = new List<int>();  // 保存已检查过的 rno
        List<int> parentList = new List<int>();  // 保存父 rno 在 saveList 中的下标
        saveList.Add(fromRno);
        parentList.Add(0);
        bool found = false;
        // saveList is both the queue and the visited set, and parentList[i] is the index of the
        // room that found saveList[i]. The target is accepted whatever its status, but rooms in
        // between must be ARRIVE. For example, with links 1→{2,3} and 2→{4}, searching from 1 to 4
        // gives saveList [1,2,3,4] and parentList [0,0,0,1].
        for (int i = 0; i < saveList.Count && !found; i++) {
            int parentRno = saveList[i];
            foreach (int rno in Logic.InstanceM.GetLogicMap(parentRno)) {
                if (saveList.Contains(rno)) { continue; }  // 若里面已经包含则跳过
                if (rno == toRno) {
                    saveList.Add(rno);
                    parentList.Add(i);
                    found = true;  // 找到了
                    break;
                }
                if (InstanceMap.FindRoom(rno).status != InstanceRoom.RoomStatus.ARRIVE) { continue; }  // 未开放再跳过
                saveList.Add(rno);
                parentList.Add(i);
            }
        }
        if (!found) {
            return null;  // 没有找到
        }
        List<int> path = new List<int>();
        // Walking parents back stops at index 0, so the start room is not included. The example
        // gives [4,2], reversed to [2,4].
        int index = saveList.Count - 1;
        while (index != 0) {
            path.Add(saveList[index]);
            index = parentList[index];
        }
        path.Reverse();
        return path;
    }

    // path: finalID == dstRno 
    public static List<Vector3> FindPath( List<int> roomPath, 
                                          Vector3 dstPos, int currRno,  // dstPos 是最终目的地， currRno 是距角色最近的房间的id
                                          out Dictionary<Vector3, int> pos2rno) {
        // The list starts with the arrest point of currRno nearest the model, then that room's
        // first arrest point. Each hop then adds its anchor path, or the reverse direction's path
        // reversed, followed by the target's first arrest point, and dstPos comes last. roomPath
        // must not be empty.
        pos2rno = new Dictionary<Vector3, int>();
        Vector3 modelPos = CharModel.FindModel(Logic.ME.GetRid()).transform.position;
        Vector3 modelNearestPoint = InstanceAnchorPoint.GetNearestPoint(modelPos, InstanceArrestPoint.GetPoints(currRno));
        List<Vector3> pathPosList = new List<Vector3>();  // 坐标列表, pathPosList[0] == modelNearestPoint, and [-1] == dstPos
        pathPosList.Add(modelNearestPoint);
        pathPosList.Add(InstanceArrestPoint.GetPoints(currRno)[0]);
        for (int i = 0; i < roomPath.Count; i++) {
            int fromRno;
            int toRno = roomPath[i];
            if (i == 0) {
                fromRno = currRno;
            } else {
                fromRno = roomPath[i - 1];
            }
            List<Vector3> pointPath = InstanceAnchorPoint.GetPath(fromRno, toRno);
            if (pointPath != null && pointPath.Count > 0) {
                pathPosList.AddRange(pointPath);
            } else {
                pointPath = (InstanceAnchorPoint.GetPath(toRno, fromRno));
                if (pointPath != null) {
                    for (int k = pointPath.Count - 1; k >= 0; k--) {
                        pathPosList.Add(pointPath[k]);
                    }
                }
            }
            pathPosList.Add(InstanceArrestPoint.GetPoints(toRno)[0]);

            pos2rno[InstanceArrestPoint.GetPoints(fromRno)[0]] = fromRno;
        }
        pos2rno[dstPos] = roomPath[roomPath.Count-1];
        pathPosList.Add(dstPos);
		// ------
		// 优化 ------
		// 去除第一个多余的点
        for (int i=pathPosList.Count-1; i>=1; i--) {
            if (IsInLine(pathPosList[i-1], pathPosList[i], modelPos)) {
                pathPosList = pathPosList.GetRange(i, pathPosList.Count-i);
                break;
            }
        }
		// 去除最后一个多余的点
        for (int i=0; i<pathPosList.Count; i++) {
            Vector3 start = modelPos;
            Vector3 end = pathPosList[i];
            if (i > 0) {
                start = pathPosList[i-1];
            }
            if (IsInLine(start, end, dstPos)) {
                pathPosList = pathPosList.GetRange(0, i);
                pathPosList.Add(dstPos);
                break;
            }
        }
        return pathPosList;
    }

    private static bool IsInLine(Vector3 start, Vector3 end, Vector3 pos) {
        // Only x and y count. The point must fall inside the segment's bounding box widened by
        // 0.05. A near-vertical segment matches on x alone. Otherwise the line from start through
        // pos is extended to end's x, or to end's y when steeper than 45°. For example, start
        // (0,0), end (2,2) and pos (1,1.02) give px 1.96, which is within 0.05 of 2, so the result
        // is true.
        if (start == pos || end == pos) {
            return true;
        }
        float DELTA = 0.05f;
        if (pos.x < Mathf.Min(start.x, end.x)-DELTA || pos.x > Mathf.Max(start.x, end.x)+DELTA ||
            pos.y < Mathf.Min(start.y, end.y)-DELTA || pos.y > Mathf.Max(start.y, end.y)+DELTA) {
            return false;
        }
        if (Mathf.Abs(start.x - end.x) < DELTA) {
            return Mathf.Abs(pos.x - start.x) < DELTA || Mathf.Abs(pos.x - end.x) < DELTA;
        } else {
            float k = Mathf.Abs((pos.y - start.y) / (pos.x - start.x));
            if (k <= 1) {
                float py = (pos.y - start.y) / (pos.x - start.x) * (end.x-start.x) + start.y;
                return Mathf.Abs(py - end.y) < DELTA;
            } else {
                float px = (pos.x - start.x) / (pos.y - start.y) * (end.y-start.y) + start.x;
                return Mathf.Abs(px - end.x) < DELTA;
            }
        }
    }
}
