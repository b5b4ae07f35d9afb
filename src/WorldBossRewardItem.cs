/*
 * Displays one row of the world boss reward list. SetItem stores the index and state, then runs
 * SetColor, SetInfo and SetReward in that order, because the latter two prefix their text with the
 * color. In STATE_WORLDBOSS the row shows localized text keyed by index plus that index's reward.
 * In STATE_RANK, -1 hides the row, 11 shows the killer, 12 shows a join-reward row only while the
 * boss is not open, and other indexes show the ranked player from topInfo. Rewards come from the
 * CALC_WORLDBOSS_BONUS formula as two entries, each with a num and an icon.
 */
using UnityEngine;

public class WorldBossRewardItem : MonoBehaviour
{
	public static int STATE_WORLDBOSS = 0;
	public static int STATE_RANK = 1;
	
	private UILabel  lbInfo;
	private UILabel  lbRewardNum1;
	private UILabel  lbRewardNum2;
	private UITexture iconHead;
	private UISprite iconReward1;
	private UISprite iconReward2;
	
	private GameObject joinReward;
	private GameObject lastAttackReward;
	private GameObject rank;
	
	private int index;
	private int state;
	private int iconNum1;
	private int iconNum2;
	private string iconPath1;
	private string iconPath2;
	private string color;
	
	void Awake()
	{
		lbInfo = U3DUtil.FindChildDeep(gameObject, "Label").GetComponent<UILabel>();
		lbRewardNum1 = U3DUtil.FindChildDeep(gameObject, "RewardLabel1").GetComponent<UILabel>();
		lbRewardNum2 = U3DUtil.FindChildDeep(gameObject, "RewardLabel2").GetComponent<UILabel>();
		// iconHead stays null when Head/UserIcon is absent. Otherwise the texture comes from the
		// first deep match named UserIcon.
		iconHead = U3DUtil.FindChildDeep(gameObject, "Head/UserIcon") != null ? U3DUtil.FindChildDeep(gameObject, "UserIcon").GetComponent<UITexture>() : null;
		iconReward1 = U3DUtil.FindChildDeep(gameObject, "RewardIcon1").GetComponent<UISprite>();
		iconReward2 = U3DUtil.FindChildDeep(gameObject, "RewardIcon2").GetComponent<UISprite>();
		joinReward = U3DUtil.FindChildDeep(gameObject, "Join");
		lastAttackReward = U3DUtil.FindChildDeep(gameObject, "LastAttack");
		rank = U3DUtil.FindChildDeep(gameObject, "Head/Rank");
	}
	
	public void SetItem(int index, int state)
	{
		this.index = index;
		this.state = state;

		SetColor();
		
		SetInfo();
		
		SetReward();
	}
	
	void SetColor()
	{
		// Indexes 1 to 3 each get their own color. Every other index gets the default.
		switch(index)
		{
		case 1:
			color = "[ffc75a]";
			break;
		case 2:
			color = "[b6ff83]";
			break;
		case 3:
			color = "[46bfb8]";
			break;
		default:
			color = "[d9d9d9]";
			break;
		}
	}
	
	void SetInfo()
	{
		if (state == STATE_WORLDBOSS)
		{
			// The key is "WorldBoss_1" followed by the index. For example, index 2 gives
			// "WorldBoss_12".
			lbInfo.text = color + L._("WorldBoss_1" + index);
		}
		else
		{
			switch(index)
			{
			// A hidden row also gets no reward, because SetReward returns early for -1.
			case -1:
				gameObject.SetActive(false);
				break;
			case 11:
				gameObject.SetActive(true);

				SetUserInfo(Logic.WorldBossManager.killerInfo);

				lastAttackReward.SetActive(true);
				if (rank != null)
				{
					rank.SetActive(false);
				}
				
				break;
			case 12:
				if (!Logic.WorldBossManager.IsOpen())
				{
					lbInfo.text = L.WorldBoss_23;
					ResourceCtr.DownLoad("Textures/monsterIcon/monstericon_31015", iconHead, ResourceCtr.PRIORITY.NORMAL);
					
					gameObject.SetActive(true);
					
					joinReward.SetActive(true);
					if (rank != null)
					{
						rank.SetActive(false);
					}
				}
				else
				{
					gameObject.SetActive(false);
				}
				break;
			default:
				gameObject.SetActive(true);
				
				// topInfo is zero-based, so rank index 1 reads element 0.
				SetUserInfo(Logic.WorldBossManager.topInfo.AsArray[index-1]);
				
				break;
			}
		}
	}
	
	private void SetUserInfo(Logic.LPC.LPCValue userInfo)
	{
		// set user info

		string name = userInfo.AsMapping["user_name"].AsString;
		string style = Logic.PlayerStyle.DescCN(userInfo.AsMapping["user_style"].AsInt);
		int level = userInfo.AsMapping["user_level"].AsInt;
		int injury = userInfo.AsMapping["score"].AsInt;

		// The last value is the damage share of the boss's total HP with two decimals. For
		// example, a score of 2500 out of 100000 shows "2.50".
		lbInfo.text = color + string.Format(L.WorldBoss_22, name, style, level, injury, ((float)injury / (float)Logic.WorldBossManager.bossTotalHp * 100f).ToString("F2"));
		
		string iconPath = string.Empty;
		// A positive portrait_id takes precedence. Otherwise the small icon for user_style is
		// used.
		if (userInfo.AsMapping.ContainsKey("portrait_id") 
		    && userInfo.AsMapping["portrait_id"].AsInt > 0)
			iconPath = TextureLoader.GetPlayerPortraitIcon(userInfo.AsMapping["portrait_id"].AsInt);
		else
			iconPath = TextureLoader.GetPlayerSmallIcon(userInfo.AsMapping["user_style"].AsInt);
		ResourceCtr.DownLoad(iconPath, iconHead, ResourceCtr.PRIORITY.NORMAL);
	}
	
	void SetReward()
	{
		if (index == -1)
		{
			return;
		}
		
		// Every path that reaches the labels below replaces this value with a formula result.
		Logic.LPC.LPCValue reward = Logic.LPC.LPCValueFactory.Create();
		
		if (state == STATE_WORLDBOSS)
		{
			reward = ScriptM.Formula<Logic.LPC.LPCValue>("CALC_WORLDBOSS_BONUS", Logic.WorldBossManager.bossId, index);
		}
		else
		{
			// Rank indexes map to formula arguments: 1 to 3 use their own index, 4 to 10 share 4,
			// 11 (the killer) uses 6 and 12 (join) uses 5. For example, index 7 passes 4. Other
			// indexes leave the reward widgets untouched.
			if (1 <= index && index <= 3)
			{
				reward = ScriptM.Formula<Logic.LPC.LPCValue>("CALC_WORLDBOSS_BONUS", Logic.WorldBossManager.bossId, index);
			}
			else if (4 <= index && index <= 10)
			{
				reward = ScriptM.Formula<Logic.LPC.LPCValue>("CALC_WORLDBOSS_BONUS", Logic.WorldBossManager.bossId, 4);
			}
			else if (index == 11)
			{
				reward = ScriptM.Formula<Logic.LPC.LPCValue>("CALC_WORLDBOSS_BONUS", Logic.WorldBossManager.bossId, 6);
			}
			else if (index == 12)
			{
				reward = ScriptM.Formula<Logic.LPC.LPCValue>("CALC_WORLDBOSS_BONUS", Logic.WorldBossManager.bossId, 5);
			}
			else
			{
				return;
			}
		}
		
		// Expects the result to have at least two entries, each with num and icon.
		lbRewardNum1.text = color + "x" + reward.AsArray[0].AsMapping["num"].AsInt;
		lbRewardNum2.text = color + "x" + reward.AsArray[1].AsMapping["num"].AsInt;
		iconReward1.spriteName = reward.AsArray[0].AsMapping["icon"].AsString;
		iconReward2.spriteName = reward.AsArray[1].AsMapping["icon"].AsString;

	}
}
