/*
 * Shows the user's VIP rank and, every frame, a countdown chosen by the view read from
 * MysticalShop.singleton: fixed text for the VIP shop, time to the current activity's end for the
 * activity view, and time to the next refresh otherwise. curActivityName is static, and
 * MysticalShop updates it when the activity shop message arrives.
 */
using Logic;
using UnityEngine;

public class MysticalTitle : MonoBehaviour
{
	public UILabel vipLevel;
	public UILabel freshTime;

	public static string curActivityName;

	void Start()
	{
		vipLevel.text = string.Empty;
		UpdateData(null, null);
		curActivityName = MysticalShopM.GetCurActivityName();
	}

	void Update()
	{
		Scheduler.Call(delegate
		{
			if (MysticalShop.singleton.shopType == "vipShop")
			{
				freshTime.text = L.MysticalTitle_3;
				return;
			}

			int time;
			string msg;
			if (MysticalShop.singleton.shopType == "activity")
			{
				time = MysticalShopM.GetEndTimeActivityShop(curActivityName) - Communicate.ServerTime;
				msg = L.MysticalTitle_2;
			}
			else
			{
				time = MysticalShopM.GetNextRefreshTime() - Communicate.ServerTime;
				msg = L.MysticalTitle_1;
			}

			if (time > 0)
			{
				// Splits the remaining seconds into hours, minutes and seconds, two digits each;
				// 3725 gives 01, 02, 05.
				freshTime.text = string.Format (msg, (time / 3600).ToString("D2"), (time % 3600 / 60).ToString("D2"), (time % 60).ToString("D2"));
			}
			else
			{
				// An expired activity blanks the text, while the refresh countdown shows zeros.
				if (MysticalShop.singleton.shopType == "activity")
				{
					freshTime.text = string.Empty;
				}
				else
				{
					freshTime.text = string.Format (msg, 0.ToString("D2"), 0.ToString("D2"), 0.ToString("D2"));
				}
			}
		});
	}

	void UpdateData(object para, object[] list)
	{
		if (ME.user.Query("charge_vip/level") == null)
		{
			vipLevel.text = "VIP.0";
		}
		else
		{
			vipLevel.text = "VIP." + VipM.GetUserVipRankLevel();
		}
	}
}
