/*
 * Cycles combat speed between 1x, 2x and 4x and mirrors it in Time.timeScale and the button
 * sprite. The static curr outlives this object. Tournament or cross status forces 4x and hides the
 * button, and a level below 20 resets it to 1x.
 */
using Logic;
using UnityEngine;

public class CombatSpeedup : MonoBehaviour
{
	public static int curr = 1;

	private void Awake()
	{
		Scheduler.Call(delegate
		{
			if (ME.user.status.CheckStatus("TOURNAMENT") || ME.user.status.CheckStatus("CROSS"))
			{
				CombatSpeedup.curr = 4;
				base.gameObject.SetActive(false);
			}
			else
			{
				if (CombatSpeedup.curr > 1 && ME.user.QueryAttrib("level") < 20)
				{
					CombatSpeedup.curr = 1;
				}
				this.Redraw();
				// Clicks go 1, 2, 4, 1. Below level 20 nothing changes, and below level 40 the
				// step from 2 returns to 1.
				base.GetComponent<CButton>().ClickHandler += delegate(GameObject sender)
				{
					if (ME.user.QueryAttrib("level") < 20)
					{
						MessageM.ShowMessage(L.CombatSpeedup_1);
						return;
					}
					if (CombatSpeedup.curr == 1)
					{
						CombatSpeedup.curr = 2;
					}
					else if (CombatSpeedup.curr == 2)
					{
						if (ME.user.QueryAttrib("level") < 40)
						{
							MessageM.ShowMessage(L.CombatSpeedup_2);
							CombatSpeedup.curr = 1;
						}
						else
						{
							CombatSpeedup.curr = 4;
						}
					}
					else if (CombatSpeedup.curr == 4)
					{
						CombatSpeedup.curr = 1;
					}
					this.Redraw();
				};
			}
		});
	}

	private void Redraw()
	{
		if (CombatLoader.instance != null)
		{
			// The multiplier scales the loader's playSpeed, so 1.5 at 4x gives a timeScale of 6.
			Time.timeScale = CombatLoader.instance.playSpeed * (float)CombatSpeedup.curr;
		}
		if (CombatSpeedup.curr == 1)
		{
			base.GetComponent<UISprite>().spriteName = "加速1";
		}
		else if (CombatSpeedup.curr == 2)
		{
			base.GetComponent<UISprite>().spriteName = "加速2";
		}
		else if (CombatSpeedup.curr == 4)
		{
			base.GetComponent<UISprite>().spriteName = "加速3";
		}
	}
}
