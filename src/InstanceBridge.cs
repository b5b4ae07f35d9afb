/*
 * Represents a passage between two instance rooms, whose numbers are read from the object name in
 * the form "from->to". Awake gives every child collider a CButton that walks the player to the
 * clicked point within the start room, caches the texture loaders and hides the bridge. Show
 * activates the bridge, loads its textures and resets its room animations. On one call per
 * component it also plays those animations, if an end is OPEN and an end is next to the current
 * room. LightOn and LightOff add or remove InstanceGrayCtr, and GetWalkableBridge filters all
 * bridges by room status.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Logic;


[ExecuteInEditMode]
public class InstanceBridge : MonoBehaviour
{
    
    public int fromRno;
    public int toRno;

    bool bShown;
    InstanceTextureLoader[] textures;

	// Use this for initialization
	void Awake()
    {
        Scheduler.Call(new Scheduler.SafeCallFunc(()=>{
            // A malformed name only logs an error; a part that is not numeric then makes
            // Convert.ToInt32 throw. Example: "12->13" gives fromRno 12 and toRno 13.
            if (!name.Contains("->"))
            {
                Debug.LogError("副本地图错误，编号：1");
            }
            string[] arr = Logic.GameUtil.Explode(name, "->");
            fromRno = System.Convert.ToInt32(arr[0]);
            toRno = System.Convert.ToInt32(arr[1]);

            foreach (Collider c in U3DUtil.GetComponentsInChildren<Collider>(gameObject))
            {
                if (c != null && c.GetComponent<CButton>() == null)
                {
                    c.gameObject.AddComponent<CButton>();
                }
            }

            foreach (CButton button in U3DUtil.GetComponentsInChildren<CButton>(gameObject))
            {
                button.ClickHandler += delegate(GameObject sender)
                {
                    // The hit point of the last UI ray is flattened to z 0 and passed with fromRno
                    // as the room to walk in.
                    Vector3 v = UICamera.lastHit.point;
                    v.z = 0f;
                    InstanceUserMoveController.MoveTo(fromRno, v, false);
                };
            }
    
            textures = U3DUtil.GetComponentsInChildren<InstanceTextureLoader>(gameObject);	
            Hide();
        }
        ));
	}

    /// <summary>
    /// Only in the editor: colliders added while editing get a CButton; in play mode this returns
    /// at once.
    /// </summary>
    void Update()
    {
        if (Application.isPlaying)
        {
            return;
        }
        
        foreach (Collider c in U3DUtil.GetComponentsInChildren<Collider>(gameObject))
        {
            if (c.GetComponent<CButton>() == null)
            {
                c.gameObject.AddComponent<CButton>();
            }
        }
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void LightOn()
    {
		// Does nothing while the bridge is inactive or in the Newbie scene; the same holds for
		// LightOff.
		if (!gameObject.activeInHierarchy || SceneM.CurrScene == "Newbie")
		{
			return;
		}

        InstanceGrayCtr.StopGray(gameObject);
    }
    public void LightOff()
    {
		if (!gameObject.activeInHierarchy || SceneM.CurrScene == "Newbie")
		{
			return;
		}

        InstanceGrayCtr.StartGray(gameObject);
    }

    public void Show()
    {
        // Only a hidden-to-shown change does the work below, so calls made while already active
        // have no effect.
        if (gameObject.activeInHierarchy)
        {
            return;
        }

        gameObject.SetActive(true);

        foreach (InstanceTextureLoader loader in U3DUtil.GetComponentsInChildren<InstanceTextureLoader>(gameObject))
        {
            loader.Show();
        }

        foreach (InstanceRoomAni ani in U3DUtil.GetComponentsInChildren<InstanceRoomAni>(gameObject))
        {
            ani.ResetPos();
        }

        if (InstanceMap.FindRoom(fromRno).status != InstanceRoom.RoomStatus.OPEN && InstanceMap.FindRoom(toRno).status != InstanceRoom.RoomStatus.OPEN)
        {
            return;
        }

        // This returns before bShown is set when neither end is OPEN or neither end is adjacent,
        // so a later Show can still play the animation.
        if (bShown) return;

        if (!Logic.InstanceM.IsAdjacent(fromRno, Logic.AroundM.dbase.Query("current_room/rno", 0)) && !Logic.InstanceM.IsAdjacent(toRno, Logic.AroundM.dbase.Query("current_room/rno", 0)))
        {
            return;
        }

        // bShown is set before the timing check, so a Show within 1 s of InstanceMap.time uses up
        // the single play without animating.
        bShown = true;

        if (Time.time - InstanceMap.time <= 1f)
        {
            return;
        }

        Coroutine.DispatchService(_Play(), gameObject);
    }

    /// <summary>
    /// For each loader whose texture is still missing, one frame is yielded, but only until 30 s
    /// have passed since the start. The animations then play whether or not every texture has
    /// loaded.
    /// </summary>
    IEnumerator _Play()
    {
        foreach (InstanceRoomAni ani in U3DUtil.GetComponentsInChildren<InstanceRoomAni>(gameObject))
        {
            ani.Init();
        }

        float now = Time.time;
        foreach (InstanceTextureLoader loader in U3DUtil.GetComponentsInChildren<InstanceTextureLoader>(gameObject))
        {
            if (loader.GetComponent<UITexture>().mainTexture == null && Time.time - now < 30f)
            {
                yield return null;
            }
        }
        foreach (InstanceRoomAni ani in U3DUtil.GetComponentsInChildren<InstanceRoomAni>(gameObject))
        {
            ani.Play();
        }
    }

    // 传入目标房间，返回可达的通道列表
    public static List<InstanceBridge> GetWalkableBridge(int dstRno)
    {
        List<InstanceBridge> rsList = new List<InstanceBridge>();

        // Returns bridges into dstRno whose start room is ARRIVE. Bridges whose end room is CLOSE
        // are skipped.
        foreach (InstanceBridge tmp in InstanceMap.GetBridges())
        {
            if (InstanceMap.FindRoom(tmp.toRno).status == InstanceRoom.RoomStatus.CLOSE)
            {
                continue;
            }
            if (tmp.toRno != dstRno)
            {
                continue;
            }
            if (InstanceMap.FindRoom(tmp.fromRno).status != InstanceRoom.RoomStatus.ARRIVE)
            {
                continue;
            }
            rsList.Add(tmp);
        }

        return rsList;
    }

    /// <summary>
    /// textures is filled in Awake's scheduled call, so this works only after that call has run.
    /// </summary>
    public void PreDownload()
    {
        App.log.Trace("InstanceRoom.cs", "预加载副本桥{0}->{1}资源", fromRno, toRno);
        foreach (InstanceTextureLoader loader in textures)
        {
            loader.ShowLow();
        }
    }
}
