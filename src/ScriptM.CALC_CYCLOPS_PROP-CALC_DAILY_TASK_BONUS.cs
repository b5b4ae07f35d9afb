/*
 * Formula functions for the scripted ScriptM class turn numbers and the current user's state into
 * display data. Each one takes plain arguments, or queries Logic.ME, VipM, LineageM, TaskM and
 * DailyTaskM. It returns either an LPC array of mappings or a string built from L resource texts.
 * No fields are shared between the functions, so each call builds its result fresh from its
 * arguments and the values it queries.
 */
using UnityEngine;

using Logic;
using Logic.LPC;

//################################################################
// 动态脚本脚本系统，供策划动态编辑功能模块代码
// 基于LPC系统
//################################################################
public partial class ScriptM
{
	//--------------------------------------------------------
	private static object CALC_CYCLOPS_PROP(int ilevel)
	{
		// trace holds a milestone entry (a mapping whose prop list has five values) that has been
		// built but not yet placed. It is appended only while ilevel is below a cutoff, so a
		// milestone lands either straight after its own build or after the next tier's entry. It
		// is dropped once the next milestone overwrites trace.
		LPCValue trace = null;

		// The result is an array of {level, prop} mappings in insertion order. The second value of
		// prop is the figure computed from ilevel, or "?" when ilevel has not passed that tier's
		// start.
		LPCValue val = LPCValueFactory.CreateArray();
		LPCArray ptr = val.AsArray;

		LPCValue list = LPCValueFactory.CreateArray();
		LPCValue elem = LPCValueFactory.CreateMapping();
		list.AsArray.Add(LPCValueFactory.Create(3));

		// The first tier scales with every level: ilevel 4 gives 4 * 60 = 240, while ilevel 0 or
		// below shows "?".
		if (ilevel > 0)
		{
			list.AsArray.Add(LPCValueFactory.Create(ilevel * 60));
		}
		else
		{
			list.AsArray.Add(LPCValueFactory.Create("?"));
		}
		elem.AsMapping.Add("level", LPCValueFactory.Create(1));
		elem.AsMapping.Add("prop", list);

		ptr.Add(elem);


		list = LPCValueFactory.CreateArray();
		elem = LPCValueFactory.CreateMapping();
		list.AsArray.Add(LPCValueFactory.Create(2977));

		// Only levels beyond 5 count here: ilevel 8 gives (8 - 5) * 20 = 60, and ilevel 5 or below
		// shows "?".
		if (ilevel > 5)
		{
			list.AsArray.Add(LPCValueFactory.Create((ilevel - 5) * 20));
		}
		else
		{
			list.AsArray.Add(LPCValueFactory.Create("?"));
		}
		elem.AsMapping.Add("level", LPCValueFactory.Create(6));
		elem.AsMapping.Add("prop", list);

		ptr.Add(elem);

		list = LPCValueFactory.CreateArray();
		elem = LPCValueFactory.CreateMapping();
		list.AsArray.Add(LPCValueFactory.Create(4693));
		list.AsArray.Add(LPCValueFactory.Create(200));
		list.AsArray.Add(LPCValueFactory.Create(22012));
		list.AsArray.Add(LPCValueFactory.Create(1));
		list.AsArray.Add(LPCValueFactory.Create(1));

		elem.AsMapping.Add("level", LPCValueFactory.Create(10));
		elem.AsMapping.Add("prop", list);

		trace = elem;
		// The level-10 milestone is added here only when ilevel is 10 or less. Otherwise it waits
		// in trace for the level-11 block.
		if ((ilevel < 11) && (trace != null))
		{
			ptr.Add(trace);
			trace = null;
		}
		// Each later block runs only when GetLineageMaxLevel(7) reaches that block's milestone
		// level. A lower result therefore ends the list early. The query is repeated for every
		// block.
		if (LineageM.GetLineageMaxLevel(7) >= 15)
		{
			list = LPCValueFactory.CreateArray();
			elem = LPCValueFactory.CreateMapping();
			list.AsArray.Add(LPCValueFactory.Create(13));

			if (ilevel > 10)
			{
				list.AsArray.Add(LPCValueFactory.Create((ilevel - 10) * 20));
			}
			else
			{
				list.AsArray.Add(LPCValueFactory.Create("?"));
			}
			elem.AsMapping.Add("level", LPCValueFactory.Create(11));
			elem.AsMapping.Add("prop", list);

			ptr.Add(elem);

			// A waiting level-10 milestone goes after the level-11 entry when ilevel is 11 to 14.
			// At 15 or more it is skipped, and trace is overwritten just below. Example: ilevel 12
			// with blocks up to level 20 running gives the order 1, 6, 11, 10, 15, 16, 20.
			if ((ilevel < 15) && (trace != null))
			{
				ptr.Add(trace);
				trace = null;
			}
			list = LPCValueFactory.CreateArray();
			elem = LPCValueFactory.CreateMapping();
			list.AsArray.Add(LPCValueFactory.Create(4693));
			list.AsArray.Add(LPCValueFactory.Create(200));
			list.AsArray.Add(LPCValueFactory.Create(22012));
			list.AsArray.Add(LPCValueFactory.Create(1));
			list.AsArray.Add(LPCValueFactory.Create(2));
			elem.AsMapping.Add("level", LPCValueFactory.Create(15));
			elem.AsMapping.Add("prop", list);
			trace = elem;

			// The level-15 milestone is placed at once for ilevel up to 15. Otherwise it waits for
			// the level-16 block.
			if ((ilevel < 16)&&(trace != null))
			{
				ptr.Add(trace);
				trace = null;
			}
		}
		if (LineageM.GetLineageMaxLevel(7) >= 20)
		{
			list = LPCValueFactory.CreateArray();
			elem = LPCValueFactory.CreateMapping();
			list.AsArray.Add(LPCValueFactory.Create(520));

			if (ilevel > 15)
			{
				list.AsArray.Add(LPCValueFactory.Create((ilevel - 15) * 20));
			}
			else
			{
				list.AsArray.Add(LPCValueFactory.Create("?"));
			}
			elem.AsMapping.Add("level", LPCValueFactory.Create(16));
			elem.AsMapping.Add("prop", list);

			ptr.Add(elem);

			// Example: ilevel 17 with blocks up to level 20 running. The level-10 milestone was
			// dropped, and level 15 waited in trace, so it is placed here after the level-16 entry
			// (prop [520, 40]). Level 20 then follows, giving 1, 6, 11, 16, 15, 20.
			if ((ilevel < 20) && (trace != null))
			{
				ptr.Add(trace);
				trace = null;
			}
			list = LPCValueFactory.CreateArray();
			elem = LPCValueFactory.CreateMapping();
			list.AsArray.Add(LPCValueFactory.Create(4693));
			list.AsArray.Add(LPCValueFactory.Create(200));
			list.AsArray.Add(LPCValueFactory.Create(22012));
			list.AsArray.Add(LPCValueFactory.Create(1));
			list.AsArray.Add(LPCValueFactory.Create(3));
			elem.AsMapping.Add("level", LPCValueFactory.Create(20));
			elem.AsMapping.Add("prop", list);
			trace = elem;
			if ((ilevel < 21)&&(trace != null))
			{
				ptr.Add(trace);
				trace = null;
			}
		}
		if (LineageM.GetLineageMaxLevel(7) >= 25)
		{
			list = LPCValueFactory.CreateArray();
			elem = LPCValueFactory.CreateMapping();
			list.AsArray.Add(LPCValueFactory.Create(2865));

			if (ilevel > 20)
			{
				list.AsArray.Add(LPCValueFactory.Create((ilevel - 20) * 20));
			}
			else
			{
				list.AsArray.Add(LPCValueFactory.Create("?"));
			}
			elem.AsMapping.Add("level", LPCValueFactory.Create(21));
			elem.AsMapping.Add("prop", list);

			ptr.Add(elem);

			if ((ilevel < 25) && (trace != null))
			{
				ptr.Add(trace);
				trace = null;
			}
			list = LPCValueFactory.CreateArray();
			elem = LPCValueFactory.CreateMapping();
			list.AsArray.Add(LPCValueFactory.Create(4693));
			list.AsArray.Add(LPCValueFactory.Create(200));
			list.AsArray.Add(LPCValueFactory.Create(22012));
			list.AsArray.Add(LPCValueFactory.Create(1));
			list.AsArray.Add(LPCValueFactory.Create(4));
			elem.AsMapping.Add("level", LPCValueFactory.Create(25));
			elem.AsMapping.Add("prop", list);
			trace = elem;
			if ((ilevel < 26) && (trace != null))
			{
				ptr.Add(trace);
				trace = null;
			}
		}
		if (LineageM.GetLineageMaxLevel(7) >= 30)
		{
			list = LPCValueFactory.CreateArray();
			elem = LPCValueFactory.CreateMapping();
			list.AsArray.Add(LPCValueFactory.Create(2866));

			if (ilevel > 25)
			{
				list.AsArray.Add(LPCValueFactory.Create((ilevel - 25) * 20));
			}
			else
			{
				list.AsArray.Add(LPCValueFactory.Create("?"));
			}
			elem.AsMapping.Add("level", LPCValueFactory.Create(26));
			elem.AsMapping.Add("prop", list);

			ptr.Add(elem);

			if ((ilevel < 30) && (trace != null))
			{
				ptr.Add(trace);
				trace = null;
			}
			list = LPCValueFactory.CreateArray();
			elem = LPCValueFactory.CreateMapping();
			list.AsArray.Add(LPCValueFactory.Create(4693));
			list.AsArray.Add(LPCValueFactory.Create(200));
			list.AsArray.Add(LPCValueFactory.Create(22012));
			list.AsArray.Add(LPCValueFactory.Create(1));
			list.AsArray.Add(LPCValueFactory.Create(5));
			elem.AsMapping.Add("level", LPCValueFactory.Create(30));
			elem.AsMapping.Add("prop", list);
			trace = elem;
			if ((ilevel < 31)&&(trace != null))
			{
				ptr.Add(trace);
				trace = null;
			}
		}
		if (LineageM.GetLineageMaxLevel(7) >= 35)
		{
			list = LPCValueFactory.CreateArray();
			elem = LPCValueFactory.CreateMapping();
			list.AsArray.Add(LPCValueFactory.Create(2796));

			if (ilevel > 30)
			{
				list.AsArray.Add(LPCValueFactory.Create((ilevel - 30) * 20));
			}
			else
			{
				list.AsArray.Add(LPCValueFactory.Create("?"));
			}
			elem.AsMapping.Add("level", LPCValueFactory.Create(31));
			elem.AsMapping.Add("prop", list);

			ptr.Add(elem);

			if ((ilevel < 35) && (trace != null))
			{
				ptr.Add(trace);
				trace = null;
			}
			list = LPCValueFactory.CreateArray();
			elem = LPCValueFactory.CreateMapping();
			list.AsArray.Add(LPCValueFactory.Create(4693));
			list.AsArray.Add(LPCValueFactory.Create(200));
			list.AsArray.Add(LPCValueFactory.Create(22012));
			list.AsArray.Add(LPCValueFactory.Create(1));
			list.AsArray.Add(LPCValueFactory.Create(6));

			elem.AsMapping.Add("level", LPCValueFactory.Create(35));
			elem.AsMapping.Add("prop", list);
			trace = elem;
			if ((ilevel < 36) && (trace != null))
			{
				ptr.Add(trace);
				trace = null;
			}
		}
		if (LineageM.GetLineageMaxLevel(7) >= 40)
		{
			list = LPCValueFactory.CreateArray();
			elem = LPCValueFactory.CreateMapping();
			list.AsArray.Add(LPCValueFactory.Create(2795));

			if (ilevel > 35)
			{
				list.AsArray.Add(LPCValueFactory.Create((ilevel - 35) * 20));
			}
			else
			{
				list.AsArray.Add(LPCValueFactory.Create("?"));
			}
			elem.AsMapping.Add("level", LPCValueFactory.Create(36));
			elem.AsMapping.Add("prop", list);

			ptr.Add(elem);

			if ((ilevel < 40) && (trace != null))
			{
				ptr.Add(trace);
				trace = null;
			}
			list = LPCValueFactory.CreateArray();
			elem = LPCValueFactory.CreateMapping();
			list.AsArray.Add(LPCValueFactory.Create(4693));
			list.AsArray.Add(LPCValueFactory.Create(200));
			list.AsArray.Add(LPCValueFactory.Create(22012));
			list.AsArray.Add(LPCValueFactory.Create(1));
			list.AsArray.Add(LPCValueFactory.Create(7));

			elem.AsMapping.Add("level", LPCValueFactory.Create(40));
			elem.AsMapping.Add("prop", list);
			trace = elem;
			if ((ilevel < 41)&&(trace != null))
			{
				ptr.Add(trace);
				trace = null;
			}
		}
		if (LineageM.GetLineageMaxLevel(7) >= 45)
		{
			list = LPCValueFactory.CreateArray();
			elem = LPCValueFactory.CreateMapping();
			list.AsArray.Add(LPCValueFactory.Create(3));

			if (ilevel > 40)
			{
				// This tier steps six times faster than the others: ilevel 42 gives (42 - 40) *
				// 120 = 240.
				list.AsArray.Add(LPCValueFactory.Create((ilevel - 40) * 120));
			}
			else
			{
				list.AsArray.Add(LPCValueFactory.Create("?"));
			}
			elem.AsMapping.Add("level", LPCValueFactory.Create(41));
			elem.AsMapping.Add("prop", list);

			ptr.Add(elem);

			if ((ilevel < 45) && (trace != null))
			{
				ptr.Add(trace);
				trace = null;
			}
			list = LPCValueFactory.CreateArray();
			elem = LPCValueFactory.CreateMapping();
			list.AsArray.Add(LPCValueFactory.Create(4693));
			list.AsArray.Add(LPCValueFactory.Create(200));
			list.AsArray.Add(LPCValueFactory.Create(22012));
			list.AsArray.Add(LPCValueFactory.Create(1));
			list.AsArray.Add(LPCValueFactory.Create(8));

			elem.AsMapping.Add("level", LPCValueFactory.Create(45));
			elem.AsMapping.Add("prop", list);
			trace = elem;
			if ((ilevel < 46)&&(trace != null))
			{
				ptr.Add(trace);
				trace = null;
			}
		}
		if (LineageM.GetLineageMaxLevel(7) >= 50)
		{
			list = LPCValueFactory.CreateArray();
			elem = LPCValueFactory.CreateMapping();
			list.AsArray.Add(LPCValueFactory.Create(2977));

			if (ilevel > 45)
			{
				list.AsArray.Add(LPCValueFactory.Create((ilevel - 45) * 20));
			}
			else
			{
				list.AsArray.Add(LPCValueFactory.Create("?"));
			}
			elem.AsMapping.Add("level", LPCValueFactory.Create(46));
			elem.AsMapping.Add("prop", list);

			ptr.Add(elem);

			// A level-45 milestone still waiting is placed here only when ilevel is below 50; at
			// 50 or more it is left out.
			if ((ilevel < 50) && (trace != null))
			{
				ptr.Add(trace);
				trace = null;
			}
			list = LPCValueFactory.CreateArray();
			elem = LPCValueFactory.CreateMapping();
			list.AsArray.Add(LPCValueFactory.Create(4693));
			list.AsArray.Add(LPCValueFactory.Create(200));
			list.AsArray.Add(LPCValueFactory.Create(22012));
			list.AsArray.Add(LPCValueFactory.Create(1));
			list.AsArray.Add(LPCValueFactory.Create(9));
			elem.AsMapping.Add("level", LPCValueFactory.Create(50));
			elem.AsMapping.Add("prop", list);
			// The level-50 milestone is appended whenever its block runs, with no ilevel check and
			// without passing through trace.
			ptr.Add(elem);
		}

		// Any milestone still held in trace at this point is not part of the result.
		return val;
	}
	//--------------------------------------------------------
	private static object CALC_CYCLOPS_UPGRADE_REQUEST(int skill_level, int rarity)
	{
		// The cost grows linearly with skill_level: skill_level 4 gives 120, whatever rarity is
		// passed.
		return skill_level * 30;
	}
	//--------------------------------------------------------
	private static object CALC_DAILY_CHARGE_REWARD()
	{
		LPCValue val = LPCValueFactory.CreateArray();
		LPCValue elem;

		// daily_charge is compared against thresholds of 10, 200 and 300 below. The number of
		// entries in daily_charge_bonus decides how many of the three tiers show the _15 text.
		int daily_charge = Logic.ME.user.QueryAttrib("daily_charge");
		LPCValue bonus = Logic.ME.user.Query("daily_charge_bonus");

		// These default texts stay when daily_charge_bonus is missing or not an array. They also
		// stay when the array is empty and daily_charge is under 10.
		string bonus1 = L.CALC_DAILY_CHARGE_REWARD_12;
		string bonus2 = L.CALC_DAILY_CHARGE_REWARD_13;
		string bonus3 = L.CALC_DAILY_CHARGE_REWARD_14;

		if (bonus != null && bonus.IsArray)
		{
			LPCArray ptr = bonus.AsArray;
			if (ptr.Count >= 3)
			{
				bonus1 = L.CALC_DAILY_CHARGE_REWARD_15;
				bonus2 = L.CALC_DAILY_CHARGE_REWARD_15;
				bonus3 = L.CALC_DAILY_CHARGE_REWARD_15;
			}
			else if (ptr.Count == 2)
			{
				bonus1 = L.CALC_DAILY_CHARGE_REWARD_15;
				bonus2 = L.CALC_DAILY_CHARGE_REWARD_15;

				// A shortfall text receives the remaining amount: daily_charge 250 formats 50 into
				// _17 for the third tier.
				if (daily_charge - 300 >= 0)
				{
					bonus3 = L.CALC_DAILY_CHARGE_REWARD_16;
				}
				else
				{
					bonus3 = string.Format(L.CALC_DAILY_CHARGE_REWARD_17, (300-daily_charge));
				}
			}
			else if (ptr.Count == 1)
			{
				// With one entry, only the first tier uses _15. The other two are judged against
				// 200 and 300: daily_charge 150 gives shortfalls of 50 and 150.
				bonus1 = L.CALC_DAILY_CHARGE_REWARD_15;

				if (daily_charge - 200 >= 0)
				{
					bonus2 = L.CALC_DAILY_CHARGE_REWARD_16;
				}
				else
				{
					bonus2 = string.Format(L.CALC_DAILY_CHARGE_REWARD_17, (200 - daily_charge));
				}

				if (daily_charge - 300 >= 0)
				{
					bonus3 = L.CALC_DAILY_CHARGE_REWARD_16;
				}
				else
				{
					bonus3 = string.Format(L.CALC_DAILY_CHARGE_REWARD_17, (300 - daily_charge));
				}
			}
			else
			{
				// With an empty array, all three tiers are judged from daily_charge alone. For
				// example, 150 gives _16 for the first tier and shortfalls of 50 and 150 for the
				// second and third.
				if (daily_charge >= 300)
				{
					bonus1 = L.CALC_DAILY_CHARGE_REWARD_16;
					bonus2 = L.CALC_DAILY_CHARGE_REWARD_16;
					bonus3 = L.CALC_DAILY_CHARGE_REWARD_16;
				}
				else if (daily_charge >= 200)
				{
					bonus1 = L.CALC_DAILY_CHARGE_REWARD_16;
					bonus2 = L.CALC_DAILY_CHARGE_REWARD_16;
					bonus3 = string.Format(L.CALC_DAILY_CHARGE_REWARD_17, (300 - daily_charge));
				}
				else if (daily_charge >= 10)
				{
					bonus1 = L.CALC_DAILY_CHARGE_REWARD_16;
					bonus2 = string.Format(L.CALC_DAILY_CHARGE_REWARD_17, (200 - daily_charge));
					bonus3 = string.Format(L.CALC_DAILY_CHARGE_REWARD_17, (300 - daily_charge));
				}
			}
		}

		// The same three tier texts feed three descriptions, each with its own heading texts and
		// per-tier format strings.
		string daily_task = string.Empty;
		daily_task += L.CALC_DAILY_CHARGE_REWARD_1;
		daily_task += L.CALC_DAILY_CHARGE_REWARD_2;
		daily_task += "\n";

		daily_task += string.Format(L.CALC_DAILY_CHARGE_REWARD_3, bonus1);
		daily_task += string.Format(L.CALC_DAILY_CHARGE_REWARD_18, bonus2);
		daily_task += string.Format(L.CALC_DAILY_CHARGE_REWARD_19, bonus3);

		// Each entry carries id, type, icon and desc. This entry and the next both use id 1 and
		// differ in icon and text.
		elem = LPCValueFactory.CreateMapping();
		elem.AsMapping.Add("id", LPCValueFactory.Create(1));
		elem.AsMapping.Add("type", LPCValueFactory.Create("item"));
		elem.AsMapping.Add("icon", LPCValueFactory.Create("gem"));
		elem.AsMapping.Add("desc", LPCValueFactory.Create(daily_task));
		val.AsArray.Add(elem);

		string shop_entry = string.Empty;
		shop_entry += L.CALC_DAILY_CHARGE_REWARD_22;
		shop_entry += L.CALC_DAILY_CHARGE_REWARD_23;
		shop_entry += "\n";

		shop_entry += string.Format(L.CALC_DAILY_CHARGE_REWARD_24, bonus1);
		shop_entry += string.Format(L.CALC_DAILY_CHARGE_REWARD_25, bonus2);
		shop_entry += string.Format(L.CALC_DAILY_CHARGE_REWARD_26, bonus3);

		elem = LPCValueFactory.CreateMapping();
		elem.AsMapping.Add("id", LPCValueFactory.Create(1));
		elem.AsMapping.Add("type", LPCValueFactory.Create("item"));
		elem.AsMapping.Add("icon", LPCValueFactory.Create("shop_gem"));
		elem.AsMapping.Add("desc", LPCValueFactory.Create(shop_entry));
		val.AsArray.Add(elem);

		// The VIP shortfall is the next rank's cost minus what the user has spent. Example: rank
		// 3, a rank-4 cost of 5000 and 3200 spent give "1800".
		int vip_rank = Logic.VipM.GetUserVipRankLevel();
		int next_vip_rank = vip_rank+1;
		int next_vip_req = Logic.VipM.GetVipCostByRank(next_vip_rank);
		int vip_cost = Logic.VipM.GetUserVipCost();

		string bonus_detail = string.Empty;

		// Below rank 10, the text names the next rank. From rank 10 on, texts _8 to _11 leave the
		// rank out, but the shortfall is still computed from GetVipCostByRank for the next rank.
		if (next_vip_rank < 10)
		{
			bonus_detail += L.CALC_DAILY_CHARGE_REWARD_4;
			bonus_detail += L.CALC_DAILY_CHARGE_REWARD_5;
			bonus_detail += "\n";
			bonus_detail += string.Format(L.CALC_DAILY_CHARGE_REWARD_6, bonus1);
			bonus_detail += string.Format(L.CALC_DAILY_CHARGE_REWARD_20, bonus2);
			bonus_detail += string.Format(L.CALC_DAILY_CHARGE_REWARD_21, bonus3);
			bonus_detail += string.Format(L.CALC_DAILY_CHARGE_REWARD_7, (next_vip_req-vip_cost).ToString(), next_vip_rank);
		}
		else
		{
			bonus_detail += L.CALC_DAILY_CHARGE_REWARD_8;
			bonus_detail += L.CALC_DAILY_CHARGE_REWARD_9;
			bonus_detail += "\n";
			bonus_detail += string.Format(L.CALC_DAILY_CHARGE_REWARD_10, bonus1);
			bonus_detail += string.Format(L.CALC_DAILY_CHARGE_REWARD_20, bonus2);
			bonus_detail += string.Format(L.CALC_DAILY_CHARGE_REWARD_21, bonus3);
			bonus_detail += string.Format(L.CALC_DAILY_CHARGE_REWARD_11, (next_vip_req - vip_cost).ToString());
		}

		elem = LPCValueFactory.CreateMapping();
		elem.AsMapping.Add("id", LPCValueFactory.Create(2));
		elem.AsMapping.Add("type", LPCValueFactory.Create("item"));
		elem.AsMapping.Add("icon", LPCValueFactory.Create("60023"));
		elem.AsMapping.Add("desc", LPCValueFactory.Create(bonus_detail));
		val.AsArray.Add(elem);

		return val;
	}
	//--------------------------------------------------------
	private static object CALC_DAILY_TASK_ACTIVITY(int groupID, int level, bool enable, bool isFinish)
	{
		// The flags pick one of three text sets: not enabled uses _1 to _6, enabled and unfinished
		// uses _7 to _12, and enabled and finished uses _13 to _18. isFinish is ignored while not
		// enabled. The formulas match across the sets except for group 6's level gate in the
		// finished set.
		int gold = 0;
		int exp = 0;

		if (enable == false)
		{
			switch (groupID)
			{
				case 1:
					gold = 200*level;
					exp = 250+level*5;
					return string.Format(L.CALC_DAILY_TASK_ACTIVITY_1, gold, exp);

				case 2:
					// Integer division raises the reward every 15 levels: level 44 gives 10 +
					// 44/15 * 10 = 10 + 2 * 10 = 30.
					gold = 10+level/15*10;
					return string.Format(L.CALC_DAILY_TASK_ACTIVITY_2, gold);

				case 3:
					if (level >= 35)
					{
						// Gold is capped at 20, and exp is rounded up to hundreds: level 37 gives
						// gold 12 and exp 740 raised to 800.
						gold = Mathf.Min(20, level / 3);
						exp = 20 * level;
						exp = (int)Mathf.Ceil((float)exp / 100.0f) * 100;
						return string.Format(L.CALC_DAILY_TASK_ACTIVITY_3, gold, exp);
					}
					break;

				case 4:
					if (level >= 40)
					{
						gold = 400*level;

						// Task info is looked up as name@rid for the current player. A missing
						// record adds a flat 1000 exp. Otherwise the step's base value times two
						// thirds is added, truncated by integer division.
						LPCValue miracle_instance = TaskM.GetTaskInfo(string.Format("{0}@{1}", "miracle_instance", ME.GetRid()));
						LPCValue lineage_instance = TaskM.GetTaskInfo(string.Format("{0}@{1}", "lineage_instance", ME.GetRid()));
						if (miracle_instance == null)
						{
							exp += 1000;	// 不知道史卡巴洞穴当前进度时，默认显示1000经验
						}
						else
						{
							// A record that is found must hold a mapping with a step key, because
							// AsMapping["step"].AsInt is read without a check.
							exp += DailyTaskM.GetMiracleBaseValue(miracle_instance.AsMapping["step"].AsInt)*2/3;
						}

						if (lineage_instance == null)
						{
							exp += 1000;	// 不知道异界迷宫当前进度时，默认显示1000经验
						}
						else
						{
							exp += DailyTaskM.GetLineageBaseValue(lineage_instance.AsMapping["step"].AsInt)*2/3;
						}

						return string.Format(L.CALC_DAILY_TASK_ACTIVITY_4, gold, exp);
					}
					break;

				case 5:
					if (level >= 50)
					{
						// The gold is rounded up to hundreds: level 51 gives 22950, shown as
						// 23000.
						gold = 450*level;
						gold = (int)Mathf.Ceil((float)gold / 100.0f) * 100;
						return string.Format(L.CALC_DAILY_TASK_ACTIVITY_5, gold);
					}
					break;

				case 6:
					// There is no level gate here, unlike in the finished set. The rounded gold
					// fills both format arguments: level 12 gives 480, raised to 500.
					gold = 40*level;
					gold = (int)Mathf.Ceil((float)gold/100.0f)*100;
					return string.Format(L.CALC_DAILY_TASK_ACTIVITY_6, gold, gold);
				default:
					break;
			}
		}
		else if (enable == true && isFinish == false)
		{
			switch (groupID)
			{
				case 1:
					gold = 200*level;
					exp = 250+level*5;
					return string.Format(L.CALC_DAILY_TASK_ACTIVITY_7, gold, exp);
				
				case 2:
					gold = 10+level/15*10;
					return string.Format(L.CALC_DAILY_TASK_ACTIVITY_8, gold);

				case 3:
					if (level >= 35)
					{
						gold = Mathf.Min(20, level / 3);
						
						exp = 20*level;
						exp = (int)Mathf.Ceil((float)exp/100.0f)*100;
						
						return string.Format(L.CALC_DAILY_TASK_ACTIVITY_9, gold, exp);
					}
					break;
				
				case 4:
					if (level >= 40)
					{
						gold = 400*level;
						
						LPCValue miracle_instance = TaskM.GetTaskInfo(string.Format("{0}@{1}", "miracle_instance", ME.GetRid()));
						LPCValue lineage_instance = TaskM.GetTaskInfo(string.Format("{0}@{1}", "lineage_instance", ME.GetRid()));
						if (miracle_instance == null)
						{
							exp += 1000;	// 不知道史卡巴洞穴当前进度时，默认显示1000经验
						}
						else
						{
							exp += DailyTaskM.GetMiracleBaseValue(miracle_instance.AsMapping["step"].AsInt)*2/3;
						}

						if (lineage_instance == null)
						{
							exp += 1000;	// 不知道异界迷宫当前进度时，默认显示1000经验
						}
						else
						{
							exp += DailyTaskM.GetLineageBaseValue(lineage_instance.AsMapping["step"].AsInt)*2/3;
						}
						
						return string.Format(L.CALC_DAILY_TASK_ACTIVITY_10, gold, exp);
					}
					break;
				
				case 5:
					if (level >= 50)
					{
						gold = 450*level;
						gold = (int)Mathf.Ceil((float)gold/100.0f)*100;
						return string.Format(L.CALC_DAILY_TASK_ACTIVITY_11, gold);
					}
					break;

				case 6:
					gold = 40*level;
					gold = (int)Mathf.Ceil((float)gold/100.0f)*100;
					return string.Format(L.CALC_DAILY_TASK_ACTIVITY_12, gold, gold);
				
				default:
					break;
			}
		}
		else
		{
			switch (groupID)
			{
				case 1:
					gold = 200*level;
					exp = 250+level*5;
					return string.Format(L.CALC_DAILY_TASK_ACTIVITY_13, gold, exp);
				
				case 2:
					gold = 10+level/15*10;
					return string.Format(L.CALC_DAILY_TASK_ACTIVITY_14, gold);

				case 3:
					if (level >= 35)
					{
						gold = Mathf.Min(20, level / 3);
						
						exp = 20*level;
						exp = (int)Mathf.Ceil((float)exp/100.0f)*100;
						
						return string.Format(L.CALC_DAILY_TASK_ACTIVITY_15, gold, exp);
					}
					break;
				
				case 4:
					if (level >= 40)
					{
						gold = 400*level;
						
						LPCValue miracle_instance = TaskM.GetTaskInfo(string.Format("{0}@{1}", "miracle_instance", ME.GetRid()));
						LPCValue lineage_instance = TaskM.GetTaskInfo(string.Format("{0}@{1}", "lineage_instance", ME.GetRid()));
						if (miracle_instance == null)
						{
							exp += 1000;	// 不知道史卡巴洞穴当前进度时，默认显示1000经验
						}
						else
						{
							exp += DailyTaskM.GetMiracleBaseValue(miracle_instance.AsMapping["step"].AsInt)*2/3;
						}

						if (lineage_instance == null)
						{
							exp += 1000;	// 不知道异界迷宫当前进度时，默认显示1000经验
						}
						else
						{
							exp += DailyTaskM.GetLineageBaseValue(lineage_instance.AsMapping["step"].AsInt)*2/3;
						}
						
						return string.Format(L.CALC_DAILY_TASK_ACTIVITY_16, gold, exp);
					}
					break;
				
				case 5:
					if (level >= 50)
					{
						gold = 450*level;
						gold = (int)Mathf.Ceil((float)gold/100.0f)*100;
						return string.Format(L.CALC_DAILY_TASK_ACTIVITY_17, gold);
					}
					break;

				case 6:
					// Only the finished set gates group 6, at level 50.
					if (level >= 50)
					{
						gold = 40*level;
						gold = (int)Mathf.Ceil((float)gold/100.0f)*100;
						return string.Format(L.CALC_DAILY_TASK_ACTIVITY_18, gold, gold);
					}
					break;
				
				default:
					break;
			}

		}

		// Unknown groups, and groups whose level gate is not met, return an empty string.
		return string.Empty;
	}
	//--------------------------------------------------------
	private static object CALC_DAILY_TASK_BONUS(int groupID, int level, bool enable, bool finish)
	{
		// Each group maps to a reward formula and one of three format strings. The first format
		// argument is a bracketed color prefix chosen by enable. The last is empty when finish is
		// true and holds the L.CALC_DAILY_TASK_BONUS text otherwise.
		int value = 0;
		
		string strHeadColor = (enable==true) ? "[ffc75a]" : "[8e8e8e]";
		string strFinish = (finish==true) ? string.Empty : L.CALC_DAILY_TASK_BONUS;
		switch (groupID)
		{
			case 1:
			case 2:
			case 3:
			case 4:
			case 6:
			case 7:
			case 16:
			case 18:
			case 19:
			case 20:
			case 21:
			case 22:
			case 36:
				// These rewards are linear: level 7 gives 1400 here, 2100 for group 17 and 2800
				// for the 400-per-level groups.
				value = 200*level;
				return string.Format(L.CALC_DAILY_TASK_BONUS_1, strHeadColor, value.ToString(), strFinish);
			
			case 17:
				value = 300*level;
				return string.Format(L.CALC_DAILY_TASK_BONUS_1, strHeadColor, value.ToString(), strFinish);
			
			case 5:
			case 8:
			case 34:
			case 37:
				value = 400*level;
				return string.Format(L.CALC_DAILY_TASK_BONUS_1, strHeadColor, value.ToString(), strFinish);
			
			case 9:
			case 10:
			case 11:
			case 12:
			case 13:
			case 14:
			case 27:
			case 28:
			case 29:
			case 32:
				// The reward is quadratic, then rounded up to hundreds: level 7 gives 1960, shown
				// as 2000. Group 30 at level 7 turns 2940 into 3000.
				value = 40*level*level;
				value = (int)Mathf.Ceil((float)value/100.0f)*100;
				return string.Format(L.CALC_DAILY_TASK_BONUS_2, strHeadColor, value.ToString(), strFinish);
			
			case 30:
				value = 60*level*level;
				value = (int)Mathf.Ceil((float)value/100.0f)*100;
				return string.Format(L.CALC_DAILY_TASK_BONUS_2, strHeadColor, value.ToString(), strFinish);

			case 15:
			case 31:
			case 33:
				// No rounding step is needed because 100 * level * level is always a whole
				// hundred: level 7 gives 4900.
				value = 100*level*level;
				return string.Format(L.CALC_DAILY_TASK_BONUS_2, strHeadColor, value.ToString(), strFinish);
			
			case 23:
			case 24:
			case 25:
			case 26:
				// The count grows by one every six levels and is capped at 10: level 45 gives 7,
				// and level 60 or more gives 10.
				value = Mathf.Min(10, level/6);
				return string.Format(L.CALC_DAILY_TASK_BONUS_3, strHeadColor, value.ToString(), strFinish);
			
			default:
				break;
		}
		
		
		// Groups not listed above, such as 35, fall through to an empty string.
		return string.Empty;
	}
	//++++++++++++++++++++++++++++++++++++++
	
}
