/*
 * Shows the talent button only while MainMenu reports "talen" active, and then lights its hint
 * when talent can be spent. Both checks run once after Awake. Level changes rerun the visibility
 * check, and talent or talent_fast_times changes rerun the hint check.
 */
using Logic;
using UnityEngine;

public class TalentBtnHint : MonoBehaviour {

	public GameObject hint;
    private GameObject effect;

	void Awake () 
	{
		Scheduler.Call (() => {
			LevelUp(null, null);
			Logic.ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString() + "level", new string[1]{"level"}, new Task (LevelUp));
			Logic.ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString() + "talent", new string[2]{"talent","talent_fast_times"}, new Task(CheckTalent));
		});
    }

	void OnDestroy ()
	{
		Scheduler.Call (() => {
			if (Logic.ME.isInGame) {
				Logic.ME.user.dbase.RemoveTriggerField (gameObject.GetInstanceID ().ToString () + "level");
				Logic.ME.user.dbase.RemoveTriggerField (gameObject.GetInstanceID ().ToString () + "talent");
			}
		});
	}

	private void LevelUp(object para, object[] list)
	{
		if (MainMenu.CheckActive("talen"))
		{
			this.gameObject.SetActive(true);
			CheckTalent(para,list);
		}
		else
		{
			this.gameObject.SetActive(false);
		}
	}

	private void CheckTalent(object para, object[] list)
	{
		// The hint lights when owned talent covers the cost, or when the VIP rank level is above 4
		// and the gem cost is zero.
		if (ME.user.QueryAttrib("talent") >= TalentM.GetTalentCost() || 
			(VipM.GetUserVipRankLevel() > 4 && TalentM.GetTalentGemCost() == 0))
		{
			hint.SetActive(true);
		}
		else
		{
			hint.SetActive(false);
			if(effect != null)UnityEngine.Object.DestroyObject(effect);
		}
    }
}
