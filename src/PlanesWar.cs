/*
 * Entry panel for the cross-server war. Show downloads the prefab and instantiates it under the
 * given parent unless an instance already exists. Awake records the static instance, fills the
 * labels and wires the join and info buttons. The join collider and label1 stay off until
 * CrossWarM reports that selection is finished. Update polls this every frame and refreshes a
 * countdown to the current stage's start time.
 */
using UnityEngine;
using System;

public class PlanesWar : MonoBehaviour
{
	public UILabel title;
	public UILabel label1;
	public UILabel label2;
	public UILabel startTime;
	public GameObject topLeft;
	public GameObject topRight;
	public GameObject joinBtn;
	public GameObject infoBtn;

	public static PlanesWar instance;

	void Awake()
	{	
		instance = this;		
		InitLabel();
		joinBtn.GetComponent<CButton>().ClickHandler += JoinBtnClicked;
		infoBtn.GetComponent<CButton>().ClickHandler += InfoBtnClicked;
		
		if (!Logic.CrossWarM.IsFinishSelect())
		{
			joinBtn.GetComponent<BoxCollider>().enabled = false;
		}

	}
	
	void Update()
	{
		if (startTime != null)
		{
			startTime.text = "[ffc75a]" + GetTimeDesc();
		}
		
		// This only switches them on. Nothing here turns them off again.
		if (Logic.CrossWarM.IsFinishSelect())
		{
			joinBtn.GetComponent<BoxCollider>().enabled = true;
			label1.gameObject.SetActive(true);
		}
		
	}
	
	public static string GetTimeDesc()
	{
		// A start time of 0 means no countdown, so an empty string is shown.
		if (GetStartTime() != 0)
		{
			// Remaining seconds are the stage start time minus the server time.
			return L.PlanesWar_1 + GetTimeDesc(GetStartTime() - Logic.Communicate.ServerTime);
		}
			
			return string.Empty;
	}

	private static int GetStartTime()
	{
		// Stages map to stage-time indexes: none to 2, vote to 1, group_prepare to 0. Any other
		// stage returns 0.
		if (Logic.CrossWarM.GetCrossStage() == "none")
		{
			return Logic.CrossWarM.GetCrossStageTime(2);
		}
		else if (Logic.CrossWarM.GetCrossStage() == "vote")
		{
			return Logic.CrossWarM.GetCrossStageTime(1);
		}
		else if (Logic.CrossWarM.GetCrossStage() == "group_prepare")
		{
			return Logic.CrossWarM.GetCrossStageTime(0);
		}
		return 0;
    }

	private static string GetTimeDesc(int t)
	{
		// Times already past show zeros instead of negative parts.
		if (t <= 0)
		{
			return "00：00：00";
		}
		
		// For example, t = 3725 gives 01：02：05 (3725/3600 = 1, 125/60 = 2, remainder 5), with
		// full-width colons.
		return string.Format("{0}：{1}：{2}", 
		                     (t / 3600).ToString("D2"), (t % 3600 / 60).ToString("D2"), (t % 3600 % 60).ToString("D2"));
	}
	
	void OnDestroy()
	{	
		Scheduler.Call(delegate ()
		{
			
		});
	}

	public static void Show(Transform parent)
	{
		ResourceCtr.DownLoad("prefabs/PlanesWar/ui_PlanesWar", delegate(UnityEngine.Object ob)
		{
			// Checked when the download finishes, so a panel already open by then is kept and no
			// second copy is made.
			if (instance != null)
				return;
			GameObjectLoader.InstantiateLayer(ob as GameObject, parent);
		}, ResourceCtr.PRIORITY.HIGHT, 300);
	}
	
	public static void Close()
	{
		if (instance != null)
		{
			Destroy(instance.gameObject);
		}
	}
	
	private void InitLabel()
	{
		title.text = L.PlanesWar_2;
		label1.text = L.PlanesWar_3;
		label2.text = L.PlanesWar_4;
		
		if (!Logic.CrossWarM.IsFinishSelect())
		{
			label1.gameObject.SetActive(false);
		}
	}
	
	void JoinBtnClicked(GameObject sender)
	{
		CrossWar.isFighting = false;
		CrossWar.inTeam = false;
		// Teleports out of an instance or task instance before the cross scene is opened.
		if (Logic.InstanceM.IsInInstance() || Logic.TaskInstanceM.IsInTaskInstance())
		{
			Logic.Operation.CmdInstanceTeleport.Go();
		}
		Logic.Operation.CmdCrossOpenScene.Go();
	}
	
	void InfoBtnClicked(GameObject sender)
	{
		FullScreenUICtr.Open("prefabs/CrossWar/CrossWarRules", delegate(UnityEngine.GameObject prefab)
		{
			GameObject HUD = GameObject.Find("新界面");
			// Looks for an existing rules panel under 新界面, but a new one is created under
			// FullScreenHardPoint.
			if (U3DUtil.FindChild(HUD, "CrossWarRules") != null)
			{
				return;
			}
			else
			{
				HUD = FullScreenHardPoint.instance.gameObject;
				GameObjectLoader.InstantiateLayer(prefab, HUD.transform);
				return;
			}
		});
	}
}
