/*
 * Shows the tournament button from level 20. When a reward is claimable or a step is under way, it
 * also shows the hint and a downloaded effect. Checks run once after Awake, on each level change
 * and on activity-time notices for "tournament". isShow is static and shared by all instances.
 */
using Logic;
using UnityEngine;

public class TournamentBtnHint : MonoBehaviour {

    public static bool isShow = false;

    private GameObject effect;

	GameObject hint;

    void Awake()
    {
		Scheduler.Call (() => {
			Logic.MsgM.RegisterDoneHook("msg_notify_activity_time", gameObject.GetInstanceID().ToString(),
	        (cmd, para)=>
	        {
	            if (para.AsMapping["task_name"].AsString == "tournament")
	            {
	                CheckTournament();
	            }
	        });
			Logic.ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString() , new string[] { "level" }, new Task (( para,list)=>{CheckTournament();} ));
		    hint = U3DUtil.FindChild(gameObject, "Hint");
			CheckTournament();
		});
    }

    void OnDestroy()
    {
        Logic.MsgM.RemoveDoneHook("msg_notify_activity_time", gameObject.GetInstanceID().ToString());
		if (Logic.ME.isInGame)
		{
			Logic.ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString());
		}
    }

	void CheckTournament()
	{
		// Below level 20 the whole button is hidden, and the hint state is left as it was.
		if (Logic.ME.user.QueryAttrib("level") < 20)
		{
			gameObject.SetActive(false);
			return;
		}
		gameObject.SetActive(true);
		ShowEffect();
	}

    void ShowEffect()
    {
        if (TournamentM.CanGetReward() || TournamentM.GetStep() >= 0)
        {
            isShow = true;
            if (EffectM.showEffect)
            {
                ResourceCtr.DownLoad("EffectPrefabs/ef_ui_034", (ob) =>
                {
                    // The download completes later, so the callback rechecks that this component
                    // survives, the hint is still wanted and no effect exists yet; repeated checks
                    // therefore don't stack effects.
                    if (this != null && TournamentBtnHint.isShow && effect == null)
                    {
                        effect = GameObjectLoader.InstantiateLayer(ob as GameObject, transform);
                    }
                }, ResourceCtr.PRIORITY.NORMAL, 0);
            }
			ShowHint (true);
        }
        else
        {
            isShow = false;
            if (effect != null)
            {
                GameObject.DestroyObject(effect);
            }
            ShowHint(false);
        }

    }

	void ShowHint(bool show)
	{
		if (hint == null)
		{
			return;
		}
		hint.SetActive(show);
	}
}
