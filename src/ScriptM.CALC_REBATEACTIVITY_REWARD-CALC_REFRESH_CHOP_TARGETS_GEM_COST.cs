/*
 * Static ScriptM helpers that turn game state into display data or numeric costs, each returning
 * its value boxed as object so callers must cast it, as CALC_REFINE_GEM_COST does with the tables
 * it calls. The rebate method reads ActivityM's times and rebateData and compares them with
 * Communicate.ServerTime to build per-day status text. The dragon method builds a level-ordered
 * property list whose layout depends on the skill level. The remaining methods are step tables
 * keyed by index or level, and the refine gem cost combines three of them with the equip's bind
 * info.
 */
using System;
using Logic;
using Logic.LPC;

public partial class ScriptM
{
	/// <summary>
	/// Returns an array of two mappings, id 1 with icon "gem" and id 2 with icon "money", each with
	/// a desc string made of localized fragments: a header, one line per activity day, and a
	/// closing line about the end date.
	/// </summary>
	private static object CALC_REBATEACTIVITY_REWARD() {
		LPCValue result = LPCValueFactory.CreateArray();
		DateTime startTime = GameUtil.GetServerTime(ActivityM.GetRebateActivityStartTime());
		// Moves the start to 05:00 on its calendar date, so every day boundary below falls at
		// 05:00. This can move the start earlier or later than the real start time.
		startTime = new DateTime(startTime.Year, startTime.Month, startTime.Day, 5, 0, 0);
		// time.Days counts whole days from the 05:00 start to the end time, truncated. Example: an
		// end 3 days 10 hours later gives 3 days and endTime = start + 72h, so the trailing
		// partial day is ignored. A zero or negative span skips the loops.
		TimeSpan time = new TimeSpan(0, 0, ActivityM.GetRebateActivityEndTime() - GameUtil.GetSeconds(startTime));
		DateTime endTime = startTime.AddHours(24 * time.Days);

		string desc = string.Empty;
		desc += L.CALC_REBATEACTIVITY_REWARD_1;
		desc += L.CALC_REBATEACTIVITY_REWARD_2;
		// Day i is labelled with its start date (start + 24*i, "MM-dd"). tempTime, its 05:00 end,
		// decides the status: past it the day is claimable, otherwise it is the current day or a
		// later one.
		for (int i = 0; i < time.Days; ++i) {
			DateTime tempTime = startTime.AddHours(24 * (i + 1));

			//已到领取时间
			if (Communicate.ServerTime >= GameUtil.GetSeconds(tempTime)) {
				// Shown as claimed only when rebateData is a mapping whose "gem" array has an
				// entry for day i. The amount is 15% of that entry, truncated: 1000 gives 150, 333
				// gives 49.
				if (ActivityM.rebateData != null && ActivityM.rebateData.IsMapping && ActivityM.rebateData.AsMapping.ContainsKey("gem") && ActivityM.rebateData.AsMapping["gem"].AsArray.Count > i) {
					//已领取
					desc += string.Format(L.CALC_REBATEACTIVITY_REWARD_3,
					                      startTime.AddHours(24 * i).Date.ToString("MM-dd"),
					                      (int)(ActivityM.rebateData.AsMapping["gem"].AsArray[i].AsInt * 0.15));
				} else {
					//未领取
					desc += string.Format(L.CALC_REBATEACTIVITY_REWARD_4,
					                      startTime.AddHours(24 * i).Date.ToString("MM-dd"));
				}
			} else {
				//未到领取时间
				if (Communicate.ServerTime >= GameUtil.GetSeconds(tempTime.AddHours(-24))) {
					//次日领取
					desc += string.Format(L.CALC_REBATEACTIVITY_REWARD_5,
					                      startTime.AddHours(24 * i).Date.ToString("MM-dd"));
				} else {
					//当天领取
					desc += string.Format(L.CALC_REBATEACTIVITY_REWARD_6,
					                      startTime.AddHours(24 * i).Date.ToString("MM-dd"));
				}
			}
		}

		// Compares against endTime, built from whole days only, not against the activity's raw end
		// time.
		if (Communicate.ServerTime >= GameUtil.GetSeconds(endTime)) {
			desc += string.Format(L.CALC_REBATEACTIVITY_REWARD_7,
			                      endTime.Date.ToString("MM-dd"));
		} else {
			desc += string.Format(L.CALC_REBATEACTIVITY_REWARD_8,
			                      endTime.Date.ToString("MM-dd"));
		}

		// The finished gem text becomes entry id 1, the first element of the result.
		LPCValue value = LPCValueFactory.CreateMapping();
		value.AsMapping.Add("id", LPCValueFactory.Create(1));
		value.AsMapping.Add("icon", LPCValueFactory.Create("gem"));
		value.AsMapping.Add("desc", LPCValueFactory.Create(desc));
		result.AsArray.Add(value);

		// The money entry repeats the gem logic with the "money" key and fragments 9–16, so a
		// change to one block usually has to be mirrored in the other.
		desc = string.Empty;
		desc += L.CALC_REBATEACTIVITY_REWARD_9;
		desc += L.CALC_REBATEACTIVITY_REWARD_10;
		for (int i = 0; i < time.Days; ++i) {
			DateTime tempTime = startTime.AddHours(24 * (i + 1));
			if (Communicate.ServerTime >= GameUtil.GetSeconds(tempTime)) {
				// Same presence check and 15% truncation as the gem block, applied to the "money"
				// array.
				if (ActivityM.rebateData != null && ActivityM.rebateData.IsMapping && ActivityM.rebateData.AsMapping.ContainsKey("money") && ActivityM.rebateData.AsMapping["money"].AsArray.Count > i) {
					desc += string.Format(L.CALC_REBATEACTIVITY_REWARD_11,
					                      startTime.AddHours(24 * i).Date.ToString("MM-dd"),
					                      (int)(ActivityM.rebateData.AsMapping["money"].AsArray[i].AsInt * 0.15));
				} else {

					desc += string.Format(L.CALC_REBATEACTIVITY_REWARD_12,
					                      startTime.AddHours(24 * i).Date.ToString("MM-dd"));
				}
			} else {
				//未到领取时间
				if (Communicate.ServerTime >= GameUtil.GetSeconds(tempTime.AddHours(-24))) {
					//次日领取
					desc += string.Format(L.CALC_REBATEACTIVITY_REWARD_13,
					                      startTime.AddHours(24 * i).Date.ToString("MM-dd"));
				} else {
					//当天领取
					desc += string.Format(L.CALC_REBATEACTIVITY_REWARD_14,
					                      startTime.AddHours(24 * i).Date.ToString("MM-dd"));
				}
			}
		}

		if (Communicate.ServerTime >= GameUtil.GetSeconds(endTime)) {
			desc += string.Format(L.CALC_REBATEACTIVITY_REWARD_15,
			                      endTime.Date.ToString("MM-dd"));
		} else {
			desc += string.Format(L.CALC_REBATEACTIVITY_REWARD_16,
			                      endTime.Date.ToString("MM-dd"));
		}

		value = LPCValueFactory.CreateMapping();
		value.AsMapping.Add("id", LPCValueFactory.Create(2));
		value.AsMapping.Add("icon", LPCValueFactory.Create("money"));
		value.AsMapping.Add("desc", LPCValueFactory.Create(desc));
		result.AsArray.Add(value);
		return result;
	}
	/// <summary>
	/// Colors 193, 194 and 195 each take their cost from a different COST function for the level.
	/// Any other color returns 10000.
	/// </summary>
	private static object CALC_RECRUIT_GEM(int level, int color) {
		int basic_gem = 10000;
		if (color == 193) {
			basic_gem = COST.GetWhitePetRecruitCost(level);
		} else if (color == 194) {
			basic_gem = COST.GetBluePetRecruitCost(level);
		} else if (color == 195) {
			basic_gem = COST.GetGoldPetRecruitCost(level);
		}
		return basic_gem;
	}
	/// <summary>
	/// Builds a list of {level, prop} mappings. Scaling entries at levels 1, 6, 11, 16, 21 and 26
	/// carry [id, value], where value grows linearly above a threshold and is "?" below it. Fixed
	/// entries at 10, 15, 20, 25 and 30 carry five-element props that differ only in their last
	/// element (1–5). Example at skill_level 12, the order is 1, 6, 11, 10, 15, 16, 20, 21, 25, 26,
	/// 30, with values 360, 560 and 80 for levels 1, 6 and 11.
	/// </summary>
	private static object CALC_RED_DRAGON_PROP(int skill_level) {
        LPCValue extra_data = null;
        LPCValue result = LPCValueFactory.CreateArray();
        LPCArray prop_list = result.AsArray;
        LPCValue prop = LPCValueFactory.CreateArray();
        LPCValue data = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(2978));

        if (skill_level > 0)
            prop.AsArray.Add(LPCValueFactory.Create(skill_level * 30));
        else
            prop.AsArray.Add(LPCValueFactory.Create("?"));

        data.AsMapping.Add("level", LPCValueFactory.Create(1));
        data.AsMapping.Add("prop", prop);
        prop_list.Add(data);

        prop = LPCValueFactory.CreateArray();
        data = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(3));

        // Example: skill_level 8 gives (8-5)*80 = 240. At 5 or below the value is "?".
        if (skill_level > 5)
            prop.AsArray.Add(LPCValueFactory.Create((skill_level - 5) * 80));
        else
            prop.AsArray.Add(LPCValueFactory.Create("?"));

        data.AsMapping.Add("level", LPCValueFactory.Create(6));
        data.AsMapping.Add("prop", prop);
        prop_list.Add(data);

        prop = LPCValueFactory.CreateArray();
        data = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(4693));
        prop.AsArray.Add(LPCValueFactory.Create(200));
        prop.AsArray.Add(LPCValueFactory.Create(22118));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        data.AsMapping.Add("level", LPCValueFactory.Create(10));
        data.AsMapping.Add("prop", prop);

        // The level-10 entry is held in extra_data rather than added, because where it lands
        // depends on skill_level.
        extra_data = data;

        // If skill_level is below 11, the held entry goes before the level-11 entry. Otherwise it
        // goes after it when skill_level is below 15, as the check further down does.
        if (skill_level < 11 && extra_data != null) {
			prop_list.Add(extra_data);
			extra_data = null;
        }

        prop = LPCValueFactory.CreateArray();
        data = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(2768));
        if (skill_level > 10)
            prop.AsArray.Add(LPCValueFactory.Create((skill_level - 10) * 40));
        else
			prop.AsArray.Add(LPCValueFactory.Create("?"));

        data.AsMapping.Add("level", LPCValueFactory.Create(11));
        data.AsMapping.Add("prop", prop);
        prop_list.Add(data);

        if (skill_level < 15 && extra_data != null) {
			prop_list.Add(extra_data);
			extra_data = null;
        }

        prop = LPCValueFactory.CreateArray();
        data = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(4693));
        prop.AsArray.Add(LPCValueFactory.Create(200));
        prop.AsArray.Add(LPCValueFactory.Create(22118));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        prop.AsArray.Add(LPCValueFactory.Create(2));
        data.AsMapping.Add("level", LPCValueFactory.Create(15));
        data.AsMapping.Add("prop", prop);
        // Overwrites extra_data, so a level-10 entry still held here (skill_level 15 or more) is
        // left out. Example at 17: 1, 6, 11, 16, 15, 20, and so on, with no level-10 entry.
        extra_data = data;

        if (skill_level < 16 && extra_data != null) {
			prop_list.Add(extra_data);
			extra_data = null;
        }

        prop = LPCValueFactory.CreateArray();
        data = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(10));
        if (skill_level > 15)
            prop.AsArray.Add(LPCValueFactory.Create((skill_level - 15) * 40));
        else
			prop.AsArray.Add(LPCValueFactory.Create("?"));


        data.AsMapping.Add("level", LPCValueFactory.Create(16));
        data.AsMapping.Add("prop", prop);
        prop_list.Add(data);

        // The same placement rule repeats for each fixed entry: it goes before the next scaling
        // entry while not yet reached, right after it within the next five levels, and is
        // otherwise replaced. At 40, only 1, 6, 11, 16, 21, 26 and 30 remain.
        if (skill_level < 20 && extra_data != null) {
			prop_list.Add(extra_data);
			extra_data = null;
        }

        prop = LPCValueFactory.CreateArray();
        data = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(4693));
        prop.AsArray.Add(LPCValueFactory.Create(200));
        prop.AsArray.Add(LPCValueFactory.Create(22118));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        prop.AsArray.Add(LPCValueFactory.Create(3));
        data.AsMapping.Add("level", LPCValueFactory.Create(20));
        data.AsMapping.Add("prop", prop);
        extra_data = data;

        if (skill_level < 21 && extra_data != null) {
			prop_list.Add(extra_data);
			extra_data = null;
        }

        prop = LPCValueFactory.CreateArray();
        data = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(2797));
        if (skill_level > 20)
            prop.AsArray.Add(LPCValueFactory.Create((skill_level - 20) * 5));
        else
			prop.AsArray.Add(LPCValueFactory.Create("?"));

        data.AsMapping.Add("level", LPCValueFactory.Create(21));
        data.AsMapping.Add("prop", prop);
        prop_list.Add(data);

        if (skill_level < 25 && extra_data != null) {
			prop_list.Add(extra_data);
			extra_data = null;
        }

        prop = LPCValueFactory.CreateArray();
        data = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(4693));
        prop.AsArray.Add(LPCValueFactory.Create(200));
        prop.AsArray.Add(LPCValueFactory.Create(22118));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        prop.AsArray.Add(LPCValueFactory.Create(4));
        data.AsMapping.Add("level", LPCValueFactory.Create(25));
        data.AsMapping.Add("prop", prop);
        extra_data = data;

        if (skill_level < 26 && extra_data != null) {
			prop_list.Add(extra_data);
			extra_data = null;
        }

        prop = LPCValueFactory.CreateArray();
        data = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(13));
        if (skill_level > 25)
            prop.AsArray.Add(LPCValueFactory.Create((skill_level - 25) * 60));
        else
			prop.AsArray.Add(LPCValueFactory.Create("?"));

        data.AsMapping.Add("level", LPCValueFactory.Create(26));
        data.AsMapping.Add("prop", prop);
        prop_list.Add(data);

        if (skill_level < 30 && extra_data != null) {
			prop_list.Add(extra_data);
			extra_data = null;
        }

        prop = LPCValueFactory.CreateArray();
        data = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(4693));
        prop.AsArray.Add(LPCValueFactory.Create(200));
        prop.AsArray.Add(LPCValueFactory.Create(22118));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        prop.AsArray.Add(LPCValueFactory.Create(5));
        data.AsMapping.Add("level", LPCValueFactory.Create(30));
        data.AsMapping.Add("prop", prop);
        // The level-30 entry is added unconditionally and is always last.
        prop_list.Add(data);

        return result;
	}
	/// <summary>
	/// Indexes 1–5 map to 15, 20, 30, 45 and 60. Every other index, including 0 and negatives,
	/// returns 65.
	/// </summary>
	private static object CALC_REFINE_BLACKSMITH_DEGREE(int index) {
		if (index == 1) {
			return 15;
		} else if (index == 2) {
			return 20;
		} else if (index == 3) {
			return 30;
		} else if (index == 4) {
			return 45;
		} else if (index == 5) {
			return 60;
		}

		return 65;
	}
	/// <summary>
	/// Indexes 1–5 map to 10–100. Any other index falls back to 5, which is below index 1's value.
	/// </summary>
	private static object CALC_REFINE_EQUIP_ADD_ATT(int index) {
		if (index == 1) {
			return 10;
		} else if (index == 2) {
			return 30;
		} else if (index == 3) {
			return 50;
		} else if (index == 4) {
			return 70;
		} else if (index == 5) {
			return 100;
		}

		return 5;
	}
	/// <summary>
	/// Levels step in bands of ten from 2 upward, so 45 gives 2400. Levels of 0 or below and above
	/// 120 fall through to 9600.
	/// </summary>
	private static object CALC_REFINE_GEM_BASIC_COST(int level) {
		if (level == 1) {
			return 400;
		} else if (level > 1 && level <= 10) {
			return 800
;
		} else if (level > 10 && level <= 20) {
			return 1200;
		} else if (level > 20 && level <= 30) {
			return 1600;
		} else if (level > 30 && level <= 40) {
			return 2000;
		} else if (level > 40 && level <= 50) {
			return 2400;
		} else if (level > 50 && level <= 60) {
			return 3200;	
		} else if (level > 60 && level <= 70) {
			return 4000;
		} else if (level > 70 && level <= 80) {
			return 4800;
		} else if (level > 80 && level <= 90) {
			return 6000;
		} else if (level > 90 && level <= 100) {
			return 7200;
		} else if (level > 100 && level <= 110) {
			return 8400;
		} else if (level > 110 && level <= 120) {
			return 9600;
		} 

		return 9600;
	}
	/// <summary>
	/// Cost is color_lv * cost_lv * basic_cost / 10000, raised by half for three bind codes, then
	/// rounded. Example: level_request 45 (2400), index 3 (7) and color_lv 2 give 33600 / 10000 = 3
	/// with integer division, or 50400 / 10000 = 5 in the bind case.
	/// </summary>
	private static object CALC_REFINE_GEM_COST(Property equip, int index) {
		var equip_desc = EquipM.GetDescTable(equip.GetClassID());
        // The equip's level requirement selects the basic-cost band.
        int level_request = Convert.ToInt32(equip_desc["level_request"]);
        int basic_cost = (int)(CALC_REFINE_GEM_BASIC_COST(level_request));

        int cost_lv = (int)(CALC_REFINE_GEM_COST_LEVEL(index));
        int color_lv = (int)(CALC_IDENTIFY_EQUIP_COST_COLOR(equip));
        int eq_type = equip.Query<int>("equip_type");
        string[] arrBind = EquipM.GetBindInfo(eq_type);
        string info = arrBind[0];
        // From 30 up, temp is rounded up to the next multiple of ten and 2 is subtracted: 34
        // becomes 38, 40 also becomes 38, and 41 becomes 48. Below 30 it is left unchanged.
        int temp = 0;
        // Only arrBind[0] is checked. In the bind case the result is multiplied by 3 and then
        // divided by 2 and by 10000, with integer truncation at each division.
        if (info == "0-0-0" || info =="0-0-2" || info == "0-0-3")
            temp = (color_lv * cost_lv * basic_cost) * 3 / 2 / 10000;
        else
            temp = (color_lv * cost_lv * basic_cost) / 10000;
        // 去掉余数，并且减2
        if (temp >= 30)
            temp = (int)Math.Ceiling(((float)temp / 10.0f)) * 10 - 2;		
		
        // Indexes 1 and 2 return the rounded figure times 2000. For example, 5 becomes 10000.
        if (1 == index || 2 == index)
            return temp * 2000;

        return temp;
	}
	/// <summary>
	/// Indexes 1–10 map to 3, 5, 7, 9 and then 10–14 and 16. Any other index also returns 16.
	/// </summary>
	private static object CALC_REFINE_GEM_COST_LEVEL(int index) {
		if (index == 1) {
			return 3; 
		} else if (index == 2) {
			return 5;
		} else if (index == 3) {
			return 7;
		} else if (index == 4) {
			return 9;
		} else if (index == 5) {
			return 10;
		} else if (index == 6) {
			return 11;
		} else if (index == 7) {
			return 12;
		} else if (index == 8) {
			return 13;
		} else if (index == 9) {
			return 14;
		} else if (index == 10) {
			return 16;
		}

		return 16;
	}
	/// <summary>
	/// The arena refresh cost is a flat 20, whatever the user.
	/// </summary>
	private static object CALC_REFRESH_ARENA_GEM_COST(Property user) {
		return 20;
	}
	/// <summary>
	/// Integer division rounds the level down to a multiple of ten: level 37 gives 20 + 30 = 50,
	/// and levels 0–9 give 20.
	/// </summary>
	private static object CALC_REFRESH_CHOP_TARGETS_GEM_COST(Property user) {
		int lv = user.Query<int>("level");
		return 20 + lv / 10 * 10;
	}

}
