/*
 * Keeps the button's hint, number badge and effect in step with the player's rep, rep_level and
 * salary_time fields. It checks once after Awake and again whenever those fields change, through a
 * trigger keyed by instance ID.
 */
using UnityEngine;

public class ReputationBtnHint : MonoBehaviour {

	public GameObject hint;
    public  GameObject hintNum;

	void Awake () 
	{
       Scheduler.Call (() => {
			CheckReputation(null, null);
			Logic.ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString(), new string[] { "rep", "rep_level", "salary_time" }, new Task(CheckReputation));
		});
	}

	void OnDestroy ()
	{
		Scheduler.Call (() => {
			if (Logic.ME.isInGame) 
				Logic.ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString());
		});
	}

	void CheckReputation(object para, object[] list)
	{
		// An upgrade takes precedence. The salary badge appears only when the reward is not yet
		// taken and the real level is at least 5. Otherwise everything, including the attached
		// effect, is cleared.
		if (Logic.ReputationM.GetReputationRealLevel() > Logic.ReputationM.GetReputationLevel()) 
		{
			ShowUpgrade ();
		} 
		else if (!Logic.GameUtil.IsGetReward (Logic.ReputationM.GetSalaryTime(), 5) && Logic.ReputationM.GetReputationRealLevel () >= 5) 
		{
            ShowNum();
		}
		else
		{
			hint.SetActive (false);
            hintNum.SetActive(false);
            EffectHintTool.Get(gameObject).DetachEffect();
		}
	}

    void ShowUpgrade()
    {
        hint.SetActive(true);
        hintNum.SetActive(false);
        if (!EffectM.showEffect)
        {
            return;
        }
        EffectHintTool.Get(gameObject).AttachEffect("EffectPrefabs/ef_ui_008_3", gameObject.transform, new Vector3(7.0f, 0.0f, -20f), new Vector3(85, 95, 1));
    }

    void ShowNum()
    {
        hint.SetActive(false);
        hintNum.SetActive(true);
        EffectHintTool.Get(gameObject).DetachEffect();
    }
}
