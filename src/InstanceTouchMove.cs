/*
 * Lets a touch move the player to the neighbouring room of an instance or task instance map that
 * best matches the direction of the touch. Awake registers the TouchCtr handler through a later
 * Scheduler.Call, and OnDestroy removes it by the same name. OnPhoneTouch runs the same room
 * choice for both map kinds. GetDir, IsSameDir and IsSameDir2 sort displacements into TouchCtr
 * directions and compare them.
 */
using System.Collections.Generic;
using UnityEngine;

public class InstanceTouchMove : MonoBehaviour
{
    public InstanceTouchMove() { }

    void Awake()
    {
        // Registration is deferred, and StartListen registers only if the player is in an instance
        // or task instance when it runs.
        Scheduler.Call(delegate
        {
            StartListen();
        });
    }

    void OnDestroy()
    {
        StopListen();
    }

    #region 副本触屏走动

    public static void StartListen()
    {
        if (Logic.InstanceM.IsInInstance() || Logic.TaskInstanceM.IsInTaskInstance())
        {
            TouchCtr.Register("InstanceTouchMove", OnPhoneTouch);
        }
    }

    public static void StopListen()
    {
        TouchCtr.Remove("InstanceTouchMove");
    }

    private static void OnPhoneTouch(TouchCtr.DIR dir)
    {
        // Does nothing if the player model is missing, the map is not initialized or
        // CheckMove(false) fails.
        if (CharModel.FindModel(Logic.ME.GetRid()) == null)
            return;
        if (Logic.InstanceM.IsInInstance())
        {
            if (!InstanceMap.bInit)
                return;
            if (!InstanceUserMoveController.CheckMove(false))
                return;
            // Measures from the current room's first arrest point to each linked room's first
            // arrest point, using only x and y, and compares that with TouchCtr.lastestPos.
            int curr = InstanceMap.GetModelRno();
            Vector3 pos = InstanceMap.GetArrestPoints(curr)[0];
            List<int> rnos = Logic.InstanceM.GetLogicMap(curr);
            int destRno = -1;
            // Rooms more than 90 degrees away are ignored and the smallest angle wins. A touch of
            // (1,0) with rooms at offsets (2,0.2) and (0,3) gives about 5.7 and 90 degrees, so the
            // first room is picked.
            float dif = 360f;
            foreach (int rno in rnos)
            {
                InstanceRoom room = InstanceMap.FindRoom(rno);
                // Linked rooms that are missing or inactive in the hierarchy are skipped.
                if (room == null || !room.gameObject.activeInHierarchy)
                    continue;
                Vector3 rPos = InstanceMap.GetArrestPoints(rno)[0];
                Vector3 diff = rPos - pos;
                float angle = Mathf.Abs(Vector2.Angle(TouchCtr.lastestPos, new Vector2(diff.x, diff.y)));
                if (angle > 90f) continue;
                // Only a strictly larger angle is skipped, so when two rooms have equal angles the
                // later one in the list wins.
                if (angle > dif) continue;
                dif = angle;
                destRno = rno;
            }

            if (destRno != -1)
            {
                InstanceMap.FindRoom(destRno).MoveTo(InstanceMap.GetArrestPoints(destRno)[0], false);
            }
        }
        else if (Logic.TaskInstanceM.IsInTaskInstance())
        {
            if (!TaskInstanceMap.bInit)
                return;
            if (!TaskInstanceUserMoveController.CheckMove(false))
                return;
            int curr = TaskInstanceMap.GetModelRno();
            Vector3 pos = TaskInstanceMap.GetArrestPoints(curr)[0];
            List<int> rnos = Logic.TaskInstanceM.GetLogicMap(curr);
            int destRno = -1;
            float dif = 360f;
            foreach (int rno in rnos)
            {
                TaskInstanceRoom room = TaskInstanceMap.FindRoom(rno);
                if (room == null || !room.gameObject.activeInHierarchy)
                    continue;
                Vector3 rPos = TaskInstanceMap.GetArrestPoints(rno)[0];
                Vector3 diff = rPos - pos;
                float angle = Mathf.Abs(Vector2.Angle(TouchCtr.lastestPos, new Vector2(diff.x, diff.y)));
                if (angle > 90f) continue;
                if (angle > dif) continue;
                dif = angle;
                destRno = rno;
            }

            if (destRno != -1)
            {
                TaskInstanceMap.FindRoom(destRno).MoveTo(TaskInstanceMap.GetArrestPoints(destRno)[0], false);
            }
        }
    }

    /// <summary>
    /// Picks a quadrant from the signs of dx and dy, then X or Y by the larger magnitude, with ties
    /// going to X. For example, (3,1) gives X1, (-1,2) gives Y2, (1,-3) gives Y4 and a zero offset
    /// gives X1.
    /// </summary>
    static TouchCtr.DIR GetDir(Vector3 pos1, Vector3 pos2)
    {
        float x = pos2.x - pos1.x;
        float y = pos2.y - pos1.y;
        TouchCtr.DIR result = TouchCtr.DIR.X1;
        if (x >= 0 && y >= 0)
        {
            if (Mathf.Abs(x) >= Mathf.Abs(y))
                result = TouchCtr.DIR.X1;
            else
                result = TouchCtr.DIR.Y1;
        }
        else if (x <= 0 && y >= 0)
        {
            if (Mathf.Abs(x) >= Mathf.Abs(y))
                result = TouchCtr.DIR.X2;
            else
                result = TouchCtr.DIR.Y2;
        }
        else if (x <= 0 && y <= 0)
        {
            if (Mathf.Abs(x) >= Mathf.Abs(y))
                result = TouchCtr.DIR.X3;
            else
                result = TouchCtr.DIR.Y3;
        }
        else
        {
            if (Mathf.Abs(x) >= Mathf.Abs(y))
                result = TouchCtr.DIR.X4;
            else
                result = TouchCtr.DIR.Y4;
        }

        return result;
    }

    /// <summary>
    /// Equal directions match, as do the pairs X1/X4, X2/X3, Y1/Y2 and Y3/Y4 in either order. In
    /// GetDir terms these are mostly rightward, leftward, upward and downward displacements.
    /// </summary>
    static bool IsSameDir(TouchCtr.DIR dir1, TouchCtr.DIR dir2)
    {
        if (dir1 == dir2)
            return true;

        if (dir1 == TouchCtr.DIR.X1 && dir2 == TouchCtr.DIR.X4 || dir1 == TouchCtr.DIR.X2 && dir2 == TouchCtr.DIR.X3
            || dir1 == TouchCtr.DIR.Y1 && dir2 == TouchCtr.DIR.Y2 || dir1 == TouchCtr.DIR.Y3 && dir2 == TouchCtr.DIR.Y4)
            return true;
        if (dir2 == TouchCtr.DIR.X1 && dir1 == TouchCtr.DIR.X4 || dir2 == TouchCtr.DIR.X2 && dir1 == TouchCtr.DIR.X3
            || dir2 == TouchCtr.DIR.Y1 && dir1 == TouchCtr.DIR.Y2 || dir2 == TouchCtr.DIR.Y3 && dir1 == TouchCtr.DIR.Y4)
            return true;
        return false;
    }

    /// <summary>
    /// Treats two directions as the same when they are equal or when TouchCtr places both in the
    /// same right, left, up or down group.
    /// </summary>
    static bool IsSameDir2(TouchCtr.DIR dir1, TouchCtr.DIR dir2)
    {
        if (dir1 == dir2)
            return true;
        if ((TouchCtr.IsRight(dir1) && TouchCtr.IsRight(dir2)) || (TouchCtr.IsLeft(dir1) && TouchCtr.IsLeft(dir2))
            || (TouchCtr.IsUp(dir1) && TouchCtr.IsUp(dir2)) || (TouchCtr.IsDown(dir1) && TouchCtr.IsDown(dir2)))
            return true;
        return false;
    }

    #endregion
}
