/*
 * Moves the local player's model. MoveTo and MoveToExit find an A* path from the current terrain
 * cell, thin it with ProcessPath and hand it to the parent's ModelMoveCtr, which must exist. Cells
 * reported by the move events collect in movedSteps and are sent to the server in batches of four,
 * and again on stop; CancelWalk flushes them too. MoveToExit sets isMove2Exit so that the stop
 * event enters the world-map room. Start registers the static instance and the handlers through
 * Scheduler.
 */
using UnityEngine;
using System.Collections.Generic;
using Logic.LPC;
using Logic;
using static Logic.Operation;

public class UserMoveController : MonoBehaviour
{
    /// <summary>
    /// Remaining waypoints; together with dst, a repeated click on the same target keeps the
    /// current walk while waypoints remain.
    /// </summary>
    List<LogicPos> path = new List<LogicPos>();
    List<LogicPos> movedSteps = new List<LogicPos>();

	LogicPos				dst;
	bool					isMove2Exit;

    public static UserMoveController instance = null;
    static GameObject moveEffectPrefab;

    void Start()
    {
        Scheduler.Call(delegate()
        {
            instance = this;

            ResourceCtr.DownLoad(
                "EffectPrefabs/", "ef_move",
                delegate(Object ob)
                {
                    moveEffectPrefab = ob as GameObject;
                },
                ResourceCtr.PRIORITY.LOW);

            // Each distinct cell is stored once, and reaching four cells sends the batch.
            transform.parent.GetComponent<ModelMoveCtr>().eventMove += delegate(LogicPos pt)
            {
                if (!movedSteps.Contains(pt))
                {
                    movedSteps.Add(pt);
                }

                if (movedSteps.Count >= 4)
                {
                    SendMoveStepsToServer();
                }
            };

            transform.parent.GetComponent<ModelMoveCtr>().eventStop += delegate(LogicPos pt)
            {
                if (!movedSteps.Contains(pt))
                {
                    movedSteps.Add(pt);
                }

                SendMoveStepsToServer();

                if (isMove2Exit)
                {
                    EnterWorldMap();
                }
            };
        }
        );
    }

	public void MoveTo(LogicPos to)
	{
        isMove2Exit = false;
		Coroutine.DispatchService( ShowMoveEffect(to), gameObject );

        // Repeating the same target during a walk only shows the effect and keeps the current
        // path.
        if (dst == to && path.Count > 0)
        {
            return;
        }

		ModelMoveCtr ctr = transform.parent.GetComponent<ModelMoveCtr>();

        CancelWalk();

        // If no path is found, the walk was already cancelled, so the model stands still.
        LogicPos[] way = AStar.FindPath(Terrain.WorldToTerrainPos(transform.position), to);
		if (way == null || way.Length == 0)
		{
			return;
		}

		path = new List<LogicPos>(way);
		dst = to;
		ProcessPath();
		ctr.Move( path, dst );
	}

	public void ShiftTo(LogicPos to)
	{
		CancelWalk();
		transform.parent.GetComponent<ModelMoveCtr>().ShiftTo(to);
	}

	public void MoveToExit(LogicPos to)
	{
		Coroutine.DispatchService( ShowMoveEffect(to), gameObject );
		
		if (dst == to && path.Count > 0)
		{
			// For the same exit target, an immediate room entry happens only when the player
			// already stands on it and is not already heading for the exit. Otherwise the flag
			// makes the stop event enter.
			if (!isMove2Exit && Terrain.WorldToTerrainPos(transform.position).Equals(to))
			{
				EnterWorldMap();
			}
			else
			{
				isMove2Exit = true;
			}
			return;
		}
		
		ModelMoveCtr ctr = transform.parent.GetComponent<ModelMoveCtr>();
		
		CancelWalk();
		
		isMove2Exit = true;
		
		LogicPos[] way = AStar.FindPath(Terrain.WorldToTerrainPos(transform.position), to);
		if (way == null || way.Length == 0)
		{
			return;
		}
		
		path = new List<LogicPos>(way);
		dst = to;
		ProcessPath();
		ctr.Move( path, dst );
	}
	
    System.Collections.IEnumerator ShowMoveEffect(LogicPos pos)
    {
        if (moveEffectPrefab == null)
        {
            yield break;
        }

        // Each call spawns its own effect, which is destroyed after 1000 ms.
        GameObject ob = Instantiate(moveEffectPrefab) as GameObject;
		ModelM.SetGameObjectLayer( ob, LayerMask.NameToLayer("Player") );
        ob.transform.position = Terrain.TerrainToWorldPos(pos);                
        yield return new WaitForMSeconds(1000);
        Destroy( ob );
    }

    void SendMoveStepsToServer()
    {
        if (movedSteps.Count < 1)
        {
            return;
        }

        LPCValue steps = LPCValueFactory.CreateArray();
        foreach (LogicPos pt in movedSteps)
        {
            // Each cell becomes "x-y-0"; for example, (12, 5) becomes "12-5-0". The batch is sent
            // with the user's current direction.
            steps.AsArray.Add(LPCValueFactory.Create(string.Format("{0}-{1}-0", (int)pt.x, (int)pt.y)));
        }
        CmdMoveTo.Go( steps,  ME.user.Query("direction").AsInt,  1,  LPCValueFactory.CreateMapping() );
        movedSteps.Clear();
    }

    void EnterWorldMap()
    {
        CmdEnterRoom.Go(RoomM.GetRoomByType(L.UserMoveController_1).ToString());
    }

    void ProcessPath()
    {
        // Both callers run CancelWalk first, which already sends the collected steps before they
        // are cleared here. The method drops leading cells equal to the current cell, then removes
        // each middle point that lies in line with the previous kept point and the next one. For
        // example, from (0,0) the path (1,1),(2,2),(3,2) becomes (2,2),(3,2).
        movedSteps.Clear();

        if (path.Count < 2)
        {
            return;
        }

        LogicPos A = Terrain.WorldToTerrainPos(transform.position);
        
        while (path.Count > 0 && A.Equals(path[0]))
        {
            path.RemoveAt(0);
        }

        LogicPos B = path[0];

        int i = 1;
        while (i < path.Count)
        {
            LogicPos C = path[i];

            if (IsInLine(A, B, C))
            {
                path.Remove(B);
                B = C;
            }
            else
            {
                A = B;
                B = C;
                ++i;
            }
        }		
    }

    /// <summary>
    /// Compares the slope from p1 to p2 with the slope from p1 to p3.
    /// </summary>
    bool IsInLine(LogicPos p1, LogicPos p2, LogicPos p3)
    {
        if (p1.Equals(p2) && p2.Equals(p3))
        {
            return true;
        }
        if ((p2.y - p1.y) / (p2.x - p1.x) == (p3.y - p1.y) / (p3.x - p1.x))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Sends any collected steps before clearing the path and stopping the model, and clears the
    /// exit intent.
    /// </summary>
    public void CancelWalk()
    {
        SendMoveStepsToServer();
        path.Clear();
        transform.parent.GetComponent<ModelMoveCtr>().StopMove();

		if (isMove2Exit)
		{
			isMove2Exit = false;
		}
    }
}
