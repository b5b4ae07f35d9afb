/*
 * Claims the daily one-key bonus only when the user's stored last-claim time falls on a different
 * day than the server's current time; otherwise shows an alert tip.
 */
using Logic;
using static Logic.Operation;

public class BonusReceiver {
	public bool isOk = false;
	public BonusReceiver() {

	}

	public bool IsOk {
		get {
			isOk = CheckIsOk(); 	
			return isOk;
		}
	}
	
	public void ReceiveBonus() {
		if(IsOk) {
			CmdFetchDailyBonus.Go();
		} else {
			PopuTip(); 
		}
	}

	private void  PopuTip() {
		App.alart.Show(L.BonusReceiver_1);
	}

	private bool  CheckIsOk() {
		int last = ME.user.Query<int>("last_daily_onekey_bonus");
		return !GameUtil.IsSameDay(Communicate.ServerTime,last); 
	}
}
