/*
 * Builds display data for two abyss panels as LPC arrays of mappings. The first is a first-kill
 * reward list whose per-stage text depends on ActivityM's claim state and first-kill records. The
 * second is a lord property table whose amounts scale with a skill level. The two static methods
 * share no state and each returns its top-level LPCValue array typed as object. The reward list
 * queries ActivityM for each of stages 1 to 72 when it is called, so its text reflects that state
 * only at call time.
 */
using System.IO;
using Logic;
using Logic.LPC;
using UnityEngine;

public partial class ScriptM
{
#region "深渊奖励"

	/// <summary>
	/// Returns six mappings with id 0 to 5, each with type, icon, min, max and desc. Ids 1 to 4
	/// cover stages 1-18, 19-36, 37-54 and 55-72 in blocks of 18. Id 0 is a text-only header, and
	/// id 5 adds a color key.
	/// </summary>
	private static object CALC_ABYSS_FIRSTKILL_REWARD()
	{
		LPCValue lv_top = LPCValueFactory.CreateArray();

		string desc_texts = string.Empty;
		// The six localized lines are joined with no separator added here, so any line breaks must
		// come from the localized strings themselves.
		desc_texts = desc_texts + "[ffc75a]" + L.CALC_ABYSS_FIRSTKILL_REWARD_1;
		desc_texts = desc_texts + L.CALC_ABYSS_FIRSTKILL_REWARD_2;
		desc_texts = desc_texts + L.CALC_ABYSS_FIRSTKILL_REWARD_3;
		desc_texts = desc_texts + L.CALC_ABYSS_FIRSTKILL_REWARD_4;
		desc_texts = desc_texts + L.CALC_ABYSS_FIRSTKILL_REWARD_5;
		desc_texts = desc_texts + L.CALC_ABYSS_FIRSTKILL_REWARD_6;

		LPCValue lv_value = LPCValueFactory.CreateMapping();
		lv_value.AsMapping.Add("id", LPCValueFactory.Create(0));
		lv_value.AsMapping.Add("type", LPCValueFactory.Create("monster"));
		lv_value.AsMapping.Add("icon", LPCValueFactory.Create("40515"));
		lv_value.AsMapping.Add("desc", LPCValueFactory.Create(desc_texts));
		// The header has no stage range (min and max are 0), so it carries only fixed text and no
		// per-stage lines.
		lv_value.AsMapping.Add("min", LPCValueFactory.Create(0));
		lv_value.AsMapping.Add("max", LPCValueFactory.Create(0));
		lv_top.AsArray.Add(lv_value);

		desc_texts = string.Empty;
		lv_value = LPCValueFactory.CreateMapping();
		lv_value.AsMapping.Add("id", LPCValueFactory.Create(1));
		lv_value.AsMapping.Add("type", LPCValueFactory.Create("monster"));
		lv_value.AsMapping.Add("icon", LPCValueFactory.Create("money"));
		lv_value.AsMapping.Add("min", LPCValueFactory.Create(1));
		// Ranges are inclusive, and the loop below reads min and max back from this mapping, so
		// editing these two values also changes which stages are listed.
		lv_value.AsMapping.Add("max", LPCValueFactory.Create(18));
		desc_texts = desc_texts + "[ffc75a]" + L.CALC_ABYSS_FIRSTKILL_REWARD_7;
		desc_texts = desc_texts + L.CALC_ABYSS_FIRSTKILL_REWARD_8;
		string desc_text = string.Empty;
		for (int step = lv_value.AsMapping["min"].AsInt; step <= lv_value.AsMapping["max"].AsInt; step++)
		{
			//设置每一关在页面上显示的样式
			if (ActivityM.CanGetAbyssFirstKillBonus(step))
			{
				// A stage the player can claim is shown as claimed or not claimed, each with its
				// own localized format and tag, passing only the tag, group and position.
				if (ActivityM.IsGetAbyssFirstKillBonus(step))
				{
					// Stages are shown as a group and a position within a group of six: step 8
					// gives ((8-1)/6+1, (8-1)%6+1) = (2, 2), step 18 gives (3, 6) and step 19
					// gives (4, 1).
					desc_text = string.Format(L.CALC_ABYSS_FIRSTKILL_REWARD_9, "[b6ff83]", ((step - 1) / 6 + 1), ((step - 1) % 6 + 1));
				}
				else
				{
					desc_text = string.Format(L.CALC_ABYSS_FIRSTKILL_REWARD_10, "[d9d9d9]", ((step - 1) / 6 + 1), ((step - 1) % 6 + 1));
				}
			}
			else
			{
				// When the player cannot claim the stage, the first-kill record picks the text.
				// The record is read by position: index 2 as a string, index 4 as an int and index
				// 3 through PlayerStyle.DescCN, so it must have at least five elements.
				LPCValue info = ActivityM.GetAbyssFirstKillInfoByStep(step);
				// 有记录表示已有人获得
				if (info == null)
				{
					// A stage with no record gets a format that takes only the tag, group and
					// position, with no player details.
					desc_text = string.Format(L.CALC_ABYSS_FIRSTKILL_REWARD_12, "[8e8e8e]", ((step - 1) / 6 + 1), ((step - 1) % 6 + 1));
				}
				else
				{
					desc_text = string.Format(L.CALC_ABYSS_FIRSTKILL_REWARD_11, "[ffc75a]", ((step - 1) / 6 + 1), ((step - 1) % 6 + 1), info.AsArray[2].AsString, info.AsArray[4].AsInt, PlayerStyle.DescCN(info.AsArray[3].AsInt));
				}
			}
			// desc_text is assigned in every branch, so each stage appends exactly one formatted
			// piece and nothing is inserted between pieces.
			desc_texts += desc_text;
		}

		// desc is added only after the loop because it holds the heading lines plus all 18 stage
		// lines of this block.
		lv_value.AsMapping.Add("desc", LPCValueFactory.Create(desc_texts));
		lv_top.AsArray.Add(lv_value);

		desc_texts = string.Empty;
		lv_value = LPCValueFactory.CreateMapping();
		lv_value.AsMapping.Add("id", LPCValueFactory.Create(2));
		lv_value.AsMapping.Add("type", LPCValueFactory.Create("monster"));
		lv_value.AsMapping.Add("icon", LPCValueFactory.Create("talent"));
		lv_value.AsMapping.Add("min", LPCValueFactory.Create(19));
		lv_value.AsMapping.Add("max", LPCValueFactory.Create(36));
		desc_texts = desc_texts + "[ffc75a]" + L.CALC_ABYSS_FIRSTKILL_REWARD_13;
		desc_texts = desc_texts + L.CALC_ABYSS_FIRSTKILL_REWARD_14;
		desc_text = string.Empty;
		// Same per-stage logic as the block for id 1, but with the localized formats 13 to 18;
		// stage 19 is shown as group 4, position 1.
		for (int step = lv_value.AsMapping["min"].AsInt; step <= lv_value.AsMapping["max"].AsInt; step++)
		{
			if (ActivityM.CanGetAbyssFirstKillBonus(step))
			{
				if (ActivityM.IsGetAbyssFirstKillBonus(step))
				{
					desc_text = string.Format(L.CALC_ABYSS_FIRSTKILL_REWARD_15, "[b6ff83]", ((step - 1) / 6 + 1), ((step - 1) % 6 + 1));
				}
				else
				{
					desc_text = string.Format(L.CALC_ABYSS_FIRSTKILL_REWARD_16, "[d9d9d9]", ((step - 1) / 6 + 1), ((step - 1) % 6 + 1));
				}
			}
			else
			{
				LPCValue info = ActivityM.GetAbyssFirstKillInfoByStep(step);
				// 有记录表示已有人获得
				if (info == null)
				{
					desc_text = string.Format(L.CALC_ABYSS_FIRSTKILL_REWARD_18, "[8e8e8e]", ((step - 1) / 6 + 1), ((step - 1) % 6 + 1));
				}
				else
				{
					desc_text = string.Format(L.CALC_ABYSS_FIRSTKILL_REWARD_17, "[ffc75a]", ((step - 1) / 6 + 1), ((step - 1) % 6 + 1), info.AsArray[2].AsString, info.AsArray[4].AsInt, PlayerStyle.DescCN(info.AsArray[3].AsInt));
				}
			}
			desc_texts += desc_text;
		}
		lv_value.AsMapping.Add("desc", LPCValueFactory.Create(desc_texts));
		lv_top.AsArray.Add(lv_value);

		desc_texts = string.Empty;
		lv_value = LPCValueFactory.CreateMapping();
		lv_value.AsMapping.Add("id", LPCValueFactory.Create(3));
		lv_value.AsMapping.Add("type", LPCValueFactory.Create("monster"));
		lv_value.AsMapping.Add("icon", LPCValueFactory.Create("skill_learn_point"));
		lv_value.AsMapping.Add("min", LPCValueFactory.Create(37));
		lv_value.AsMapping.Add("max", LPCValueFactory.Create(54));
		desc_texts = desc_texts + "[ffc75a]" + L.CALC_ABYSS_FIRSTKILL_REWARD_19;
		desc_texts = desc_texts + L.CALC_ABYSS_FIRSTKILL_REWARD_20;
		desc_text = string.Empty;
		// Stages 37 to 54 fall in groups 7 to 9, since (37-1)/6+1 = 7 and (54-1)/6+1 = 9.
		for (int step = lv_value.AsMapping["min"].AsInt; step <= lv_value.AsMapping["max"].AsInt; step++)
		{
			if (ActivityM.CanGetAbyssFirstKillBonus(step))
			{
				if (ActivityM.IsGetAbyssFirstKillBonus(step))
				{
					desc_text = string.Format(L.CALC_ABYSS_FIRSTKILL_REWARD_21, "[b6ff83]", ((step - 1) / 6 + 1), ((step - 1) % 6 + 1));
				}
				else
				{
					desc_text = string.Format(L.CALC_ABYSS_FIRSTKILL_REWARD_22, "[d9d9d9]", ((step - 1) / 6 + 1), ((step - 1) % 6 + 1));
				}
			}
			else
			{
				LPCValue info = ActivityM.GetAbyssFirstKillInfoByStep(step);
				// 有记录表示已有人获得
				if (info == null)
				{
					desc_text = string.Format(L.CALC_ABYSS_FIRSTKILL_REWARD_24, "[8e8e8e]", ((step - 1) / 6 + 1), ((step - 1) % 6 + 1));
				}
				else
				{
					desc_text = string.Format(L.CALC_ABYSS_FIRSTKILL_REWARD_23, "[ffc75a]", ((step - 1) / 6 + 1), ((step - 1) % 6 + 1), info.AsArray[2].AsString, info.AsArray[4].AsInt, PlayerStyle.DescCN(info.AsArray[3].AsInt));
				}
			}
			desc_texts += desc_text;
		}
		lv_value.AsMapping.Add("desc", LPCValueFactory.Create(desc_texts));
		lv_top.AsArray.Add(lv_value);

		desc_texts = string.Empty;
		lv_value = LPCValueFactory.CreateMapping();
		lv_value.AsMapping.Add("id", LPCValueFactory.Create(4));
		lv_value.AsMapping.Add("type", LPCValueFactory.Create("monster"));
		lv_value.AsMapping.Add("icon", LPCValueFactory.Create("rep"));
		lv_value.AsMapping.Add("min", LPCValueFactory.Create(55));
		lv_value.AsMapping.Add("max", LPCValueFactory.Create(72));
		desc_texts = desc_texts + "[ffc75a]" + L.CALC_ABYSS_FIRSTKILL_REWARD_25;
		desc_texts = desc_texts + L.CALC_ABYSS_FIRSTKILL_REWARD_26;
		desc_text = string.Empty;
		// Stages 55 to 72 fall in groups 10 to 12, since (55-1)/6+1 = 10 and (72-1)/6+1 = 12.
		for (int step = lv_value.AsMapping["min"].AsInt; step <= lv_value.AsMapping["max"].AsInt; step++)
		{
			if (ActivityM.CanGetAbyssFirstKillBonus(step))
			{
				if (ActivityM.IsGetAbyssFirstKillBonus(step))
				{
					desc_text = string.Format(L.CALC_ABYSS_FIRSTKILL_REWARD_27, "[b6ff83]", ((step - 1) / 6 + 1), ((step - 1) % 6 + 1));
				}
				else
				{
					desc_text = string.Format(L.CALC_ABYSS_FIRSTKILL_REWARD_28, "[d9d9d9]", ((step - 1) / 6 + 1), ((step - 1) % 6 + 1));
				}
			}
			else
			{
				LPCValue info = ActivityM.GetAbyssFirstKillInfoByStep(step);
				// 有记录表示已有人获得
				if (info == null)
				{
					desc_text = string.Format(L.CALC_ABYSS_FIRSTKILL_REWARD_30, "[8e8e8e]", ((step - 1) / 6 + 1), ((step - 1) % 6 + 1));
				}
				else
				{
					desc_text = string.Format(L.CALC_ABYSS_FIRSTKILL_REWARD_29, "[ffc75a]", ((step - 1) / 6 + 1), ((step - 1) % 6 + 1), info.AsArray[2].AsString, info.AsArray[4].AsInt, PlayerStyle.DescCN(info.AsArray[3].AsInt));
				}
			}
			desc_texts += desc_text;
		}
		lv_value.AsMapping.Add("desc", LPCValueFactory.Create(desc_texts));
		lv_top.AsArray.Add(lv_value);

		desc_texts = string.Empty;
		lv_value = LPCValueFactory.CreateMapping();
		lv_value.AsMapping.Add("id", LPCValueFactory.Create(5));
		lv_value.AsMapping.Add("type", LPCValueFactory.Create("monster"));
		lv_value.AsMapping.Add("icon", LPCValueFactory.Create("40744"));
		// Id 5 has no per-stage loop: its min and max both equal the final stage, 72, and only
		// this entry carries a color key.
		lv_value.AsMapping.Add("min", LPCValueFactory.Create(72));
		lv_value.AsMapping.Add("max", LPCValueFactory.Create(72));
		lv_value.AsMapping.Add("color", LPCValueFactory.Create(L.CALC_ABYSS_FIRSTKILL_REWARD_31));
		// Each of the ten lines here gets its own tag prefix, while the other entries put a tag
		// only before their first line.
		desc_texts = desc_texts + "[e4751b]" + L.CALC_ABYSS_FIRSTKILL_REWARD_32;
		desc_texts = desc_texts + "[e4751b]" + L.CALC_ABYSS_FIRSTKILL_REWARD_33;
		desc_texts = desc_texts + "[e4751b]" + L.CALC_ABYSS_FIRSTKILL_REWARD_34;
		desc_texts = desc_texts + "[e4751b]" + L.CALC_ABYSS_FIRSTKILL_REWARD_35;
		desc_texts = desc_texts + "[e4751b]" + L.CALC_ABYSS_FIRSTKILL_REWARD_36;
		desc_texts = desc_texts + "[e4751b]" + L.CALC_ABYSS_FIRSTKILL_REWARD_37;
		desc_texts = desc_texts + "[e4751b]" + L.CALC_ABYSS_FIRSTKILL_REWARD_38;
		desc_texts = desc_texts + "[e4751b]" + L.CALC_ABYSS_FIRSTKILL_REWARD_39;
		desc_texts = desc_texts + "[e4751b]" + L.CALC_ABYSS_FIRSTKILL_REWARD_40;
		desc_texts = desc_texts + "[e4751b]" + L.CALC_ABYSS_FIRSTKILL_REWARD_41;
		lv_value.AsMapping.Add("desc", LPCValueFactory.Create(desc_texts));
		lv_top.AsArray.Add(lv_value);

		return lv_top;
	}

	/// <summary>
	/// Returns mappings of level and prop for the given skill_level. Entries at levels 1, 6, 11,
	/// 16, 21 and 26 hold a fixed number and an amount that grows with skill levels past the
	/// threshold, or "?" while the threshold is not reached. Entries at levels 10, 15, 20, 25 and
	/// 30 are fixed reward arrays. For skill_level 12, level 1 gets 480, level 6 gets 210, level 11
	/// gets 60 and levels 16 and up get "?".
	/// </summary>
	private static object CALC_ABYSS_LORD_PROP(int skill_level)
	{
		// Holds a reward entry whose insertion is deferred; it is null whenever nothing is
		// pending.
		LPCValue lv_each_reward = null;

		LPCValue lv_top = LPCValueFactory.CreateArray();
		LPCArray top = lv_top.AsArray;

		LPCValue lv_first = LPCValueFactory.CreateArray();
		LPCValue lv_value = LPCValueFactory.CreateMapping();

		lv_first.AsArray.Add(LPCValueFactory.Create(2775));
		// The amount is skill_level * 40 from skill level 1 on, so 3 gives 120; zero or negative
		// skill levels show "?".
		if (skill_level > 0)
		{
			lv_first.AsArray.Add(LPCValueFactory.Create(skill_level * 40));
		}
		else
		{
			lv_first.AsArray.Add(LPCValueFactory.Create("?"));
		}

		lv_value.AsMapping.Add("level", LPCValueFactory.Create(1));
		lv_value.AsMapping.Add("prop", lv_first);
		top.Add(lv_value);

		lv_first = LPCValueFactory.CreateArray();
		lv_value = LPCValueFactory.CreateMapping();
		lv_first.AsArray.Add(LPCValueFactory.Create(13));
		// (skill_level - 5) * 30 starts at 30 for skill level 6; skill level 5 or lower shows "?".
		if (skill_level > 5)
		{
			lv_first.AsArray.Add(LPCValueFactory.Create((skill_level - 5) * 30));
		}
		else
		{
			lv_first.AsArray.Add(LPCValueFactory.Create("?"));
		}

		lv_value.AsMapping.Add("level", LPCValueFactory.Create(6));
		lv_value.AsMapping.Add("prop", lv_first);
		top.Add(lv_value);

		lv_first = LPCValueFactory.CreateArray();
		lv_value = LPCValueFactory.CreateMapping();
		// Reward entries share this five-element layout. Only the last element changes, counting
		// from 1 at level 10 up to 5 at level 30.
		lv_first.AsArray.Add(LPCValueFactory.Create(4693));
		lv_first.AsArray.Add(LPCValueFactory.Create(200));
		lv_first.AsArray.Add(LPCValueFactory.Create(22052));
		lv_first.AsArray.Add(LPCValueFactory.Create(1));
		lv_first.AsArray.Add(LPCValueFactory.Create(1));
		lv_value.AsMapping.Add("level", LPCValueFactory.Create(10));
		lv_value.AsMapping.Add("prop", lv_first);
		// If skill_level is 10 or lower, this reward is added at once, before the level 11 entry;
		// otherwise it waits to be placed after that entry.
		lv_each_reward = lv_value;
		if (skill_level < 11 && lv_each_reward != null)
		{
			top.Add(lv_each_reward);
			lv_each_reward = null;
		};

		lv_first = LPCValueFactory.CreateArray();
		lv_value = LPCValueFactory.CreateMapping();
		lv_first.AsArray.Add(LPCValueFactory.Create(26));
		if (skill_level > 10)
		{
			lv_first.AsArray.Add(LPCValueFactory.Create((skill_level - 10) * 30));
		}
		else
		{
			lv_first.AsArray.Add(LPCValueFactory.Create("?"));
		}

		lv_value.AsMapping.Add("level", LPCValueFactory.Create(11));
		lv_value.AsMapping.Add("prop", lv_first);
		top.Add(lv_value);

		// The pending level 10 reward goes after level 11 only while skill_level is below 15. From
		// 15 on, the next reward overwrites lv_each_reward and the level 10 reward is never added.
		// For skill_level 12 the order is 1, 6, 11, 10, 15 and onward.
		if (skill_level < 15 && lv_each_reward != null)
		{
			top.Add(lv_each_reward);
			lv_each_reward = null;
		}

		lv_first = LPCValueFactory.CreateArray();
		lv_value = LPCValueFactory.CreateMapping();
		lv_first.AsArray.Add(LPCValueFactory.Create(4693));
		lv_first.AsArray.Add(LPCValueFactory.Create(200));
		lv_first.AsArray.Add(LPCValueFactory.Create(22052));
		lv_first.AsArray.Add(LPCValueFactory.Create(1));
		lv_first.AsArray.Add(LPCValueFactory.Create(2));
		lv_value.AsMapping.Add("level", LPCValueFactory.Create(15));
		lv_value.AsMapping.Add("prop", lv_first);
		lv_each_reward = lv_value;
		// The level 15 reward follows the same rule: it comes before level 16 when skill_level is
		// 15 or lower. It comes after level 16 for skill levels 16 to 19 and is dropped from 20
		// on, as with 17, where the level 10 reward is gone.
		if (skill_level < 16 && lv_each_reward != null)
		{
			top.Add(lv_each_reward);
			lv_each_reward = null;
		};

		lv_first = LPCValueFactory.CreateArray();
		lv_value = LPCValueFactory.CreateMapping();
		lv_first.AsArray.Add(LPCValueFactory.Create(520));
		if (skill_level > 15)
		{
			lv_first.AsArray.Add(LPCValueFactory.Create((skill_level - 15) * 30));
		}
		else
		{
			lv_first.AsArray.Add(LPCValueFactory.Create("?"));
		}

		lv_value.AsMapping.Add("level", LPCValueFactory.Create(16));
		lv_value.AsMapping.Add("prop", lv_first);
		top.Add(lv_value);

		if (skill_level < 20 && lv_each_reward != null)
		{
			top.Add(lv_each_reward);
			lv_each_reward = null;
		}

		lv_first = LPCValueFactory.CreateArray();
		lv_value = LPCValueFactory.CreateMapping();
		lv_first.AsArray.Add(LPCValueFactory.Create(4693));
		lv_first.AsArray.Add(LPCValueFactory.Create(200));
		lv_first.AsArray.Add(LPCValueFactory.Create(22052));
		lv_first.AsArray.Add(LPCValueFactory.Create(1));
		lv_first.AsArray.Add(LPCValueFactory.Create(3));
		lv_value.AsMapping.Add("level", LPCValueFactory.Create(20));
		lv_value.AsMapping.Add("prop", lv_first);
		lv_each_reward = lv_value;
		// The level 20 reward comes before level 21 for skill_level up to 20, after it for 21 to
		// 24, and is dropped from 25 on.
		if (skill_level < 21 && lv_each_reward != null)
		{
			top.Add(lv_each_reward);
			lv_each_reward = null;
		};

		lv_first = LPCValueFactory.CreateArray();
		lv_value = LPCValueFactory.CreateMapping();
		lv_first.AsArray.Add(LPCValueFactory.Create(2795));
		if (skill_level > 20)
		{
			// This threshold scales by 20 rather than 30, so skill level 23 gives (23-20)*20 = 60.
			lv_first.AsArray.Add(LPCValueFactory.Create((skill_level - 20) * 20));
		}
		else
		{
			lv_first.AsArray.Add(LPCValueFactory.Create("?"));
		}

		lv_value.AsMapping.Add("level", LPCValueFactory.Create(21));
		lv_value.AsMapping.Add("prop", lv_first);
		top.Add(lv_value);

		if (skill_level < 25 && lv_each_reward != null)
		{
			top.Add(lv_each_reward);
			lv_each_reward = null;
		}

		lv_first = LPCValueFactory.CreateArray();
		lv_value = LPCValueFactory.CreateMapping();
		lv_first.AsArray.Add(LPCValueFactory.Create(4693));
		lv_first.AsArray.Add(LPCValueFactory.Create(200));
		lv_first.AsArray.Add(LPCValueFactory.Create(22052));
		lv_first.AsArray.Add(LPCValueFactory.Create(1));
		lv_first.AsArray.Add(LPCValueFactory.Create(4));
		lv_value.AsMapping.Add("level", LPCValueFactory.Create(25));
		lv_value.AsMapping.Add("prop", lv_first);
		lv_each_reward = lv_value;
		if (skill_level < 26 && lv_each_reward != null)
		{
			top.Add(lv_each_reward);
			lv_each_reward = null;
		};

		lv_first = LPCValueFactory.CreateArray();
		lv_value = LPCValueFactory.CreateMapping();
		lv_first.AsArray.Add(LPCValueFactory.Create(2866));
		if (skill_level > 25)
		{
			lv_first.AsArray.Add(LPCValueFactory.Create((skill_level - 25) * 30));
		}
		else
		{
			lv_first.AsArray.Add(LPCValueFactory.Create("?"));
		}

		lv_value.AsMapping.Add("level", LPCValueFactory.Create(26));
		lv_value.AsMapping.Add("prop", lv_first);
		top.Add(lv_value);

		// A pending level 25 reward is added after level 26 only below skill level 30. From 30 on
		// it is never added, because no later step reads lv_each_reward.
		if (skill_level < 30 && lv_each_reward != null)
		{
			top.Add(lv_each_reward);
			lv_each_reward = null;
		}


		lv_first = LPCValueFactory.CreateArray();
		lv_value = LPCValueFactory.CreateMapping();
		lv_first.AsArray.Add(LPCValueFactory.Create(4693));
		lv_first.AsArray.Add(LPCValueFactory.Create(200));
		lv_first.AsArray.Add(LPCValueFactory.Create(22052));
		lv_first.AsArray.Add(LPCValueFactory.Create(1));
		lv_first.AsArray.Add(LPCValueFactory.Create(5));
		lv_value.AsMapping.Add("level", LPCValueFactory.Create(30));
		lv_value.AsMapping.Add("prop", lv_first);
		// The level 30 reward is added unconditionally as the last entry, so the list always ends
		// with it. It holds 7 entries, as at skill level 30 or more, up to 11 when no reward is
		// dropped.
		top.Add(lv_value);

		return lv_top;
	}

#endregion
}
