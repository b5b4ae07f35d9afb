/*
 * Adds a toggle button to an instance map; while it is on, the player is walked again and again
 * toward the nearest open room that does not yet exist, or else the boss room, or else a reachable
 * room of type 3. Awake defers its setup through Scheduler and destroys the object outside an
 * instance. Otherwise it loads the saved flag with CheckAutoCombat, starts the Auto coroutine and
 * wires the button to flip, save and redraw that flag. The static auto field is the shared state:
 * the button writes it, Update redraws from it every frame, and the coroutine reads it once a
 * second.
 */
using UnityEngine;
using System.Collections;
using Logic;
using System.Collections.Generic;

public class InstanceAutoCombat : MonoBehaviour 
{
    public UISprite clue;

    public GameObject effectCircle;

    public GameObject effectHover;

    GameObject guide;

	// Use this for initialization
	void Awake ()
    {
        Scheduler.Call(new Scheduler.SafeCallFunc(()=>{
            if (!Logic.InstanceM.IsInInstance())
            {
                Destroy(gameObject);
                return;
            }

            // With UI effects off, both effect objects are destroyed; Redraw null-checks them, and
            // Unity reports destroyed objects as null, so later redraws skip them.
            if (!PhoneTool.showUIEffect)
            {
				Destroy(effectCircle);
				Destroy(effectHover);
            }

			CheckAutoCombat();
            
            // The coroutine is tied to this gameObject rather than started with StartCoroutine.
            Coroutine.DispatchService(Auto(), gameObject);
            
            GetComponentInChildren<CButton>().ClickHandler += delegate(GameObject sender)
            {
				auto = !auto;
				this.Redraw();

				// The key adds the player's rid to the prefix, so each character keeps its own
				// on/off value, stored as 1 or 0 and read back by CheckAutoCombat.
				PlayerPrefs.SetInt("auto_search_" + ME.GetRid(), auto ? 1 : 0);

				// Turning auto off also stops a walk already in progress; turning it on only waits
				// for the coroutine's next one-second pass.
				if (!auto && InstanceUserMoveController.instance != null)
                {
					InstanceUserMoveController.instance.CancelWalk();
                }
                
            };

            this.Redraw();

            // 防Bug
            if (gameObject.activeInHierarchy)
            {
                // The guide arrow appears only at newbie step 400 and in rooms 31002 to 31013
                // inclusive; the guide == null check keeps a second one from being created while
                // the first is still set.
                if (NewBie.Step == 400)
                {
                    int rRno = Logic.AroundM.dbase.Query("current_room/rno").AsInt;
                    if (rRno >= 31002 && rRno <= 31013 && guide == null)
                    {
                        ResourceCtr.DownLoad("prefabs/MainMenu/ui_Guide", delegate(Object prefab)
                        {
                            // The guide is parented under the child named "Panel" and kept in
                            // guide so that Redraw can destroy it once auto is switched on.
                            guide = GameObjectLoader.Instantiate(prefab as GameObject, gameObject.transform.FindChild("Panel"));
                            if(guide != null && guide.GetComponent<GuideUI>() != null)
                            {
                                guide.GetComponent<GuideUI>().Dir = GuideUI.DIRS.LeftDown;
                            }

                            guide.transform.localPosition = new Vector3(473f, 14f, -10f);
                        }, ResourceCtr.PRIORITY.HIGHT, 300);
                    }
                }
            }

            // The trigger is registered under the name "InstanceAutoCombat" and removed by that
            // name in OnDestroy. When charge_vip changes and the VIP rank is at least 1, the
            // object is reactivated.
            Logic.ME.user.dbase.RegisterTriggerField("InstanceAutoCombat", new string[] { "charge_vip" }, new Task(delegate(object para, object[] list)
            {
                if (Logic.VipM.GetUserVipRankLevel() >= 1)
                {
                    gameObject.SetActive(true);
                }
            }));
            
        }
        ));
	}

    /// <summary>
    /// Static, so its value is shared by every copy of this component and outlives any one of them;
    /// CheckAutoCombat overwrites it from PlayerPrefs.
    /// </summary>
    public static bool auto = false;

    /// <summary>
    /// A stored value other than 1, including a missing key (default 0), leaves auto false.
    /// </summary>
    public static void CheckAutoCombat()
    {
        if (PlayerPrefs.GetInt("auto_search_" + Logic.ME.GetRid(), 0) == 1)
        {
            auto = true;
        }
        else
        {
            auto = false;
        }
    }
    void OnDestroy()
    {
        Logic.ME.user.dbase.RemoveTriggerField("InstanceAutoCombat");
    }

    /// <summary>
    /// Redrawing every frame means a change to the static flag from elsewhere, such as
    /// CheckAutoCombat, shows on the next frame.
    /// </summary>
    void Update()
    {
        this.Redraw();
    }

    ///<summary>
    ///设置状态
    ///</summary>
    void Redraw()
    {
        if (!auto)
        {
            clue.spriteName = "自动探索";
            if (effectCircle != null)
            {
                effectCircle.SetActive(false);
            }
            if (effectHover != null)
            {
                effectHover.SetActive(true);
            }
        }
        else
        {
            // While auto is on, any guide is destroyed on every redraw, and at newbie step 400 the
            // command to move the step to 405 is sent.
            clue.spriteName = "取消自动";
            if (effectCircle != null)
            {
                effectCircle.SetActive(true);
            }
            if (effectHover != null)
            {
                effectHover.SetActive(false);
            }
            if (guide != null)
            {
                DestroyImmediate(guide);
            }
            if (NewBie.Step == 400)
            {
                Logic.Operation.CmdNewbieChangeState.Go(405);
            }
        }
    }

    ///<summary>
    ///自动探索逻辑
    ///</summary>
    IEnumerator Auto()
    {
        // Startup waits for the map to initialise and for the move controller to exist, then waits
        // 1 s. After that it polls every 500 ms until the controller's parent carries a
        // ModelMoveCtr.
        while (!InstanceMap.bInit)
        {
            yield return null;
        }

        while (InstanceUserMoveController.instance == null)
        {
            yield return null;
        }

        yield return new WaitForMSeconds(1000f);

        while (InstanceUserMoveController.instance == null || InstanceUserMoveController.instance.transform.parent == null || InstanceUserMoveController.instance.transform.parent.GetComponent <ModelMoveCtr>() == null)
        {
            yield return new WaitForMSeconds(500f);
        }

        // mCtr is cached once; if it is destroyed later, Unity's null comparison makes every pass
        // skip at the mCtr == null check.
        ModelMoveCtr mCtr = InstanceUserMoveController.instance.transform.parent.GetComponent<ModelMoveCtr>();

        while (true)
        {
            // Each pass starts with a 1 s wait. It skips when auto is off, when moving is not
            // allowed, while the player is already moving, or while a dialog is open.
            yield return new WaitForMSeconds(1000f);

           
            if (!auto)
            {
                continue;
            }
            if (!InstanceUserMoveController.CheckMove(false))
            {
                continue;
            }
            if (mCtr == null || mCtr.isMoving)
            {
                continue;
            }
            if (MenuFactory.dialog != null)
            {   
                continue;
            }
            
            // 找到最近的未开启房间
            Dictionary<int, InstanceRoom> rooms = InstanceMap.FindRoom();
            int bossRno = 0;
            int currRno = Logic.AroundM.dbase.Query("current_room/rno", 0);
            int targetRno = 0;
            int step = 9999;
            // Candidates exclude the current room, rooms not OPEN and rooms whose isExist is set.
            // A boss room is only remembered, as the last one seen. The shortest path wins, and
            // ties keep the first room met. Example: paths of 3 and 2 rooms pick the 2-room one,
            // since 3 < 9999 first and then 2 < 3.
            foreach (InstanceRoom r in rooms.Values)
            {
                if (r.rno == currRno)
                {
                    continue;
                }
                if (r.status != InstanceRoom.RoomStatus.OPEN)
                {
                    continue;
                }
                if (r.isExist)
                {
                    continue;
                }
                Logic.Dbase data = Logic.InstanceM.GetVisibleData(r.rno);
                if (data != null && data.Query("is_boss", 0) == 1)
                {
                    bossRno = r.rno;
                    continue;
                }
                List<int> roomPath = InstancePathing.FindPath(currRno, r.rno);
                if (roomPath == null)
                {
                    continue;
                }
    
                if (roomPath.Count < step)
                {

                    targetRno = r.rno;
                    step = roomPath.Count;
                }
            }
            // 目标为BOSS
            if (targetRno == 0)
            {
                targetRno = bossRno;
            }
            // If the target is still 0 or has no path, the first room found that is ARRIVE, of
            // type 3, not existing and reachable replaces it.
            if (targetRno == 0 || InstancePathing.FindPath(currRno, targetRno) == null)
            {
                //通过寻路可能碰到传送门，结果找不到boss，就遍历传送门去寻找boss
                foreach (InstanceRoom r in rooms.Values)
                {
                    if (r.rno == currRno)
                        continue;
                    if (r.isExist)
                        continue;
                    if (r.status != InstanceRoom.RoomStatus.ARRIVE)
                        continue;
                    if (Logic.InstanceM.GetRoomType(r.rno) != 3)
                        continue;
                    if (InstancePathing.FindPath(currRno,r.rno) == null)
                        continue;
                    targetRno = r.rno;
                    break;
                }
            }


            List<int> path = InstancePathing.FindPath(currRno, targetRno);

            if (path == null)
            {
                continue;
            }

            // 预先加载该路径的资源
            foreach (int rno in path)
            {
                // Each room on the path is asked to pre-download, and the coroutine waits frame by
                // frame until it has downloaded before moving on to the next room.
                InstanceRoom room = InstanceMap.FindRoom(rno);
                room.PreDownload();
                while (!room.HadDownload())
                {
                    yield return null;
                }
            }
            // 等待vip右下角小框提示消失
            foreach (int rno in path)
            {
                InstanceRoom room = InstanceMap.FindRoom(rno);

                // Waits until no room on the path has bPlaying set.
                while (room.bPlaying)
                {
                    yield return null;
                }
            }
            // 前方为Boss
            if (targetRno == bossRno)
            {
                if (path.Count > 1)
                {
                    targetRno = path[path.Count - 2];
                }
                else
                {
                    continue;
                }
            }
            // 走到目标房间
            var arrestPoints = InstanceArrestPoint.GetPoints(targetRno);
            if (arrestPoints == null)
            {
                continue;
            }
            // The first arrest point of the target room is the destination; a null point list
            // skips the pass.
            InstanceUserMoveController.MoveTo(targetRno, arrestPoints[0], false);
            // After a 500 ms pause, isMoving is polled every 300 ms until the walk ends, then 200
            // ms more pass before the next pass's own 1 s wait.
            yield return new WaitForMSeconds(500f);

            // 等待寻路完成
            while (mCtr != null && mCtr.isMoving)
            {
                yield return new WaitForMSeconds(300f);
            }

            yield return new WaitForMSeconds(200f);
        }
    }
}
