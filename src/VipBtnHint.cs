/*
 * Shows the VIP hint with a count of unclaimed gifts, checked once after Awake and again on each
 * charge_vip change.
 */
using Logic;
using UnityEngine;

public class VipBtnHint : MonoBehaviour {

	public GameObject hint;
	public UILabel numLabel;

    public static bool isShow = false;

	void Awake () 
	{
		Scheduler.Call (() => {
			CheckVipHint(null,null);
			Logic.ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString(), new string[1]{"charge_vip"}, new Task (CheckVipHint));
		});
	}
	void OnDestroy ()
	{
		Scheduler.Call (() => {
			if (Logic.ME.isInGame) 
				Logic.ME.user.dbase.RemoveTriggerField (gameObject.GetInstanceID ().ToString ());
		});
	}

	void CheckVipHint(object para, object[] list)
	{
		hint.SetActive(true);
		//vip等级没有超过14级
		if (Logic.VipM.GetUserVipLevel() < 15)
		{
			// Below VIP 15 each level owes one gift: level 8 with 5 claimed shows 3.
			int giftCount= Logic.VipM.GetUserVipLevel() - Logic.VipM.GetUserGiftNum();
			if (giftCount > 0) {
                isShow = true;
                numLabel.text = giftCount.ToString ();
			} else {
                isShow = false;
                hint.SetActive (false);
			}
		}
		else
		{
			// From level 15 on, the level gifts are 15 minus those claimed. One more is added per
			// full 10000 of cost above the platinum mark, which defaults to the level-15 score
			// when no bonus is set: a cost of 125000 over a mark of 100000 adds 2.
			int levelGifts = 15 - Logic.VipM.GetUserGiftNum();
			int platinum = Logic.VipM.GetUserPlatinumBonus();
			if (platinum == 0)
			{
				platinum = Logic.VipM.GetSumScoreByLevel(15);
			}

			int costAboveMark = Logic.VipM.GetUserVipCost() - platinum;
			platinum = Logic.VipM.EnablePlatinum ? costAboveMark / 10000 : 0;
			int giftCount = platinum + levelGifts;
			if (giftCount > 0) {
                isShow = true;
                numLabel.text = giftCount.ToString ();
			} else {
                isShow = false;
                hint.SetActive(false);
			}
		}
	}
}
