/*
 * Moves a model's transform toward waypoints at speed units per second, in one of two modes. Move
 * follows terrain cells converted to world positions and calls eventMove each time the current
 * cell changes. InstanceMove follows world points, some of which map to room numbers. Near a room
 * with an unfought monster, or a flag in task scenes, it stops the walk, sends a fight command in
 * task scenes, and blocks movement for two seconds. Near other rooms outside task scenes, it sends
 * an enter-room command once. Both coroutines set the child state to "moving" and back to "stand",
 * and call eventStop only when the model belongs to the local user.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ModelMoveCtr : MonoBehaviour
{
    public delegate void MoveFunc(LogicPos pt);
    public event MoveFunc eventMove;
    public event MoveFunc eventStop;
    private List<LogicPos> path = new List<LogicPos>();
    private List<Vector3> instancePath = new List<Vector3>();
    /// <summary>
    /// Maps a waypoint to its room number; only points present as keys trigger the room checks.
    /// </summary>
    private Dictionary<Vector3, int> pos2rno;
    public float speed = 0.8f;
    public bool isMoving = false;

    private void Start()
    {
    }

    void OnDestroy()
    {

    }

    public void Move(List<LogicPos> path, LogicPos dst)
    {
        StopMove();

        this.path = path;

        isMoving = true;

        // Started by name so that StopMove can stop it with StopCoroutine("_Move"); Unity stops
        // coroutines by string only when they were started that way.
        StartCoroutine("_Move");
    }

    public void ShiftTo(LogicPos dst)
    {
        // Stops any running walk first so it does not keep moving the model away from the new
        // position.
        StopMove();
        Vector3 pos = Terrain.TerrainToWorldPos(dst);

        transform.position = pos;
    }

    public void InstanceMove(List<Vector3> path, Vector3 dst, Dictionary<Vector3, int> pos2rno)
    {
        StopMove();

        this.instancePath = path;
        this.pos2rno = pos2rno;

        isMoving = true;

        // Unity cannot start a coroutine on an inactive object, so in that case no coroutine is
        // started.
        if (gameObject.activeInHierarchy)
            StartCoroutine("_MoveInstance");
    }

    public void StopMove()
    {
        // Both coroutine names are stopped, since either mode may be running.
        if (isMoving)
        {
            StopCoroutine("_Move");
            StopCoroutine("_MoveInstance");
        }

        isMoving = false;

        StateSwitchCtr ss = GetComponentInChildren<StateSwitchCtr>();
        if (ss != null)
        {
            ss.ChangeState("stand");
        }
    }

    IEnumerator _Move()
    {
        try
        {
            UserGO m = GetComponentInChildren<UserGO>();
            StateSwitchCtr ss = GetComponentInChildren<StateSwitchCtr>();
            if (ss != null)
            {
                ss.ChangeState("moving");
            }

            // currPos holds the last reported cell, so eventMove fires only when the model enters
            // a new cell.
            LogicPos currPos = Terrain.WorldToTerrainPos(this.transform.position);

            foreach (LogicPos pt in path)
            {
                Vector3 toPos = Terrain.TerrainToWorldPos(pt);

                m.transform.LookAt(toPos);

                // Zeroing pitch and roll keeps the model upright and turned only about the
                // vertical axis.
                m.transform.localEulerAngles = new Vector3(0, m.transform.localEulerAngles.y, 0);

                while (!U3DUtil.IsSamePoint(this.transform.position, toPos))
                {
                    // MoveTowards never overshoots, so the point check eventually succeeds. At
                    // speed 0.8 and 0.02 s per frame, the model moves 0.016 units per frame.
                    this.transform.position = Vector3.MoveTowards(this.transform.position, toPos, speed * Time.deltaTime);

                    if (eventMove != null)
                    {
                        LogicPos newPt = Terrain.WorldToTerrainPos(this.transform.position);
                        if (newPt != currPos)
                        {
                            eventMove(newPt);
                        }

                        currPos = newPt;
                    }

                    yield return null;
                }
            }

            isMoving = false;
            if (ss != null)
            {
                ss.ChangeState("stand");
            }

            // eventStop receives the final cell only for the local user's model.
            if (m.rid == Logic.ME.user.GetRid())
            {
                if (eventStop != null)
                {
                    eventStop(Terrain.WorldToTerrainPos(this.transform.position));
                }
            }
        }
        finally
        {
            // The finally block also clears isMoving if an exception leaves the walk.
            isMoving = false;
        }
    }

    IEnumerator _MoveInstance()
    {
        UserGO go = GetComponentInChildren<UserGO>();
        if (go == null)
        {
            isMoving = false;
            yield break;
        }


        StateSwitchCtr ss = GetComponentInChildren<StateSwitchCtr>();
        if (ss != null)
        {
            ss.ChangeState("moving");
        }

        try
        {
            // The scenes "TaskInstance" and "Newbie" read rooms from TaskInstanceMap and task
            // visible data; every other scene uses InstanceMap.
            bool isTask = SceneM.CurrScene == "TaskInstance" || SceneM.CurrScene == "Newbie";

            foreach (Vector3 pt in instancePath)
            {
                if (go == null) break;

                go.transform.LookAt(pt);
                go.transform.localEulerAngles = new Vector3(0, go.transform.localEulerAngles.y, 0);

                // The trigger radius is 0.05 by default and 0.7 (0.05 × 14) for a room holding an
                // unfought monster, so the encounter starts before the model reaches that point.
                float distance = 0.05f;
                if (pos2rno.ContainsKey(pt))
                {
                    if ((!isTask && InstanceMap.FindRoom(pos2rno[pt]).monsterNpc != null ||
                        (isTask
                        && TaskInstanceMap.FindRoom(pos2rno[pt]).monsterNpc != null
                        && Logic.TaskInstanceM.GetVisibleData(pos2rno[pt]) != null
                        && Logic.TaskInstanceM.GetVisibleData(pos2rno[pt]).Query("fighted", 0) == 0)))
                    {
                        distance *= 14;
                    }
                }

                // bSend limits each point to one room action while the model approaches it.
                bool bSend = false;
                while (!U3DUtil.IsSamePoint(this.transform.position, pt))
                {
                    if (!bSend)
                    {
                        if (pos2rno.ContainsKey(pt) && Vector3.Distance(this.transform.position, pt) < distance)
                        {
                            // In task scenes a flag also stops the walk, and a room counts only if
                            // its visible data exists and its "fighted" value is 0.
                            if ((!isTask && InstanceMap.FindRoom(pos2rno[pt]).monsterNpc != null ||
                                (isTask
                                && (TaskInstanceMap.FindRoom(pos2rno[pt]).monsterNpc != null
                                || TaskInstanceMap.FindRoom(pos2rno[pt]).flag != null)
                                && Logic.TaskInstanceM.GetVisibleData(pos2rno[pt]) != null
                                && Logic.TaskInstanceM.GetVisibleData(pos2rno[pt]).Query("fighted", 0) == 0))
                                )
                            {
                                if (!isTask)
                                {
                                    if (InstanceUserMoveController.instance != null)
                                        InstanceUserMoveController.instance.CancelWalk();
                                }
                                else
                                {
                                    Logic.Operation.CmdTaskInstanceFight.Go(pos2rno[pt]);

                                    if (TaskInstanceUserMoveController.instance != null)
                                        TaskInstanceUserMoveController.instance.CancelWalk();
                                }
                                InstanceUserMoveController.DenyMove(2f);
                                // Leaving here still runs the finally block, which sets "stand"
                                // and calls eventStop.
                                yield break;
                            }

                            if (!isTask)
                                Logic.Operation.CmdEnterRoom.Go("instance(" + pos2rno[pt] + ")");
                            bSend = true;
                        }
                    }

                    this.transform.position = Vector3.MoveTowards(this.transform.position, pt, speed * Time.deltaTime);
                    yield return null;
                }
            }
        }
        finally
        {
            isMoving = false;
            if (ss != null)
            {
                ss.ChangeState("stand");
            }

            if (go.rid == Logic.ME.user.GetRid())
            {
                if (eventStop != null)
                {
                    // This mode passes null instead of a final position.
                    eventStop(null);
                }
            }
        }
    }
}
