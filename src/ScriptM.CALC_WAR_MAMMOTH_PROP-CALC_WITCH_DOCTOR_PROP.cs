/*
 * Builds display data for the UI as LPC arrays, mappings and localized strings. Two skill-property
 * builders turn a skill level into an ordered list of level/prop mappings. A text builder joins
 * three localized lines for a numbered bonus box and state. A rebate builder fills one list with
 * six package mappings. The only state the methods share is the static weekRebates array:
 * CALC_WEEK_REBATE recreates it, then calls setPacket1 to setPacket6 in order, and each of those
 * appends to it, so they must not run before it has been created.
 */
using Logic;
using Logic.LPC;
using UnityEngine;

public partial class ScriptM
{
	/// <summary>
	/// Returns an array of mappings, each with a "level" key and a "prop" array, built in fixed
	/// level order. Ordinary entries hold a first element and a value scaled from skill_level, or
	/// "?" when the level is not reached yet. Five-element entries at levels 10, 15, 20, 25 and 30
	/// do not depend on skill_level, and only their position and presence do.
	/// </summary>
	private static object CALC_WAR_MAMMOTH_PROP(int skill_level)
	{
		var ret = LPCValueFactory.CreateArray();
		var ret_arr = ret.AsArray;
		// Holds a five-element entry that has not been added yet; it is set back to null once the
		// entry is appended, so no later check adds it twice.
		LPCValue 	_skill = null;		

		var _this_skill = LPCValueFactory.CreateArray();
		var _map = LPCValueFactory.CreateMapping();
		_this_skill.AsArray.Add(LPCValueFactory.Create(25));
		// Levels 1 and up scale at 50 per level, so skill_level 12 gives [25, 600]; zero or a
		// negative level gives [25, "?"].
		if (skill_level > 0) {
			_this_skill.AsArray.Add(LPCValueFactory.Create(skill_level*50));
		} else {
			_this_skill.AsArray.Add(LPCValueFactory.Create("?"));
		}		
		_map.AsMapping.Add("level", LPCValueFactory.Create(1));
		_map.AsMapping.Add("prop", _this_skill);
		ret_arr.Add(_map);
		
		_this_skill = LPCValueFactory.CreateArray();
		_map = LPCValueFactory.CreateMapping();
		_this_skill.AsArray.Add(LPCValueFactory.Create(2865));
		// Counts only levels above 5, at 40 each: skill_level 12 gives (12-5)*40 = 280, and 5 or
		// less gives "?".
		if (skill_level > 5) {
			_this_skill.AsArray.Add(LPCValueFactory.Create((skill_level-5)*40));
		} else {
			_this_skill.AsArray.Add(LPCValueFactory.Create("?"));
		}
		_map.AsMapping.Add("level", LPCValueFactory.Create(6));
		_map.AsMapping.Add("prop", _this_skill);
		ret_arr.Add(_map);

		_this_skill = LPCValueFactory.CreateArray();
		_map = LPCValueFactory.CreateMapping();
		// The five elements are fixed; only the last one changes between milestones, stepping 1 to
		// 5 from level 10 to level 30.
		_this_skill.AsArray.Add(LPCValueFactory.Create(4693));
		_this_skill.AsArray.Add(LPCValueFactory.Create(200));
		_this_skill.AsArray.Add(LPCValueFactory.Create(22188));
		_this_skill.AsArray.Add(LPCValueFactory.Create(1));
		_this_skill.AsArray.Add(LPCValueFactory.Create(1));
		_map.AsMapping.Add("level", LPCValueFactory.Create(10));
		_map.AsMapping.Add("prop", _this_skill);

		_skill = _map;
		// At 10 or below the level-10 entry goes straight in after the level-6 entry; otherwise it
		// stays pending so it can land after the level-11 entry.
		if ((skill_level < 11) && (_skill != null)){
			ret_arr.Add(_skill);
			_skill = null;
		}

		_this_skill = LPCValueFactory.CreateArray();
		_map = LPCValueFactory.CreateMapping();
		_this_skill.AsArray.Add(LPCValueFactory.Create(13));
		// Skill_level 12 gives (12-10)*40 = 80.
		if (skill_level > 10) {
			_this_skill.AsArray.Add(LPCValueFactory.Create((skill_level-10)*40));
		} else {
			_this_skill.AsArray.Add(LPCValueFactory.Create("?"));
		}
		_map.AsMapping.Add("level", LPCValueFactory.Create(11));
		_map.AsMapping.Add("prop", _this_skill);
		ret_arr.Add(_map);

		// This is the last check that can add the level-10 entry. At 15 or more, _skill is
		// replaced by the level-15 entry just below, so the level-10 entry is never added.
		if ((skill_level < 15) && (_skill != null)){
			ret_arr.Add(_skill);
			_skill = null;
		}

		_this_skill = LPCValueFactory.CreateArray();
		_map = LPCValueFactory.CreateMapping();
		_this_skill.AsArray.Add(LPCValueFactory.Create(4693));
		_this_skill.AsArray.Add(LPCValueFactory.Create(200));
		_this_skill.AsArray.Add(LPCValueFactory.Create(22188));
		_this_skill.AsArray.Add(LPCValueFactory.Create(1));
		_this_skill.AsArray.Add(LPCValueFactory.Create(2));
		_map.AsMapping.Add("level", LPCValueFactory.Create(15));
		_map.AsMapping.Add("prop", _this_skill);
		// Overwrites any entry still pending; for skill_level 20 that is the level-10 entry, which
		// then never appears.
		_skill = _map;
		
		// Each later milestone follows the same pattern. It is added before the next ordinary
		// entry when skill_level is at or below its level, after that entry when skill_level is
		// under its level plus 5, and left out otherwise.
		if ((skill_level < 16) && (_skill != null)){
			ret_arr.Add(_skill);
			_skill = null;
		}
		
		_this_skill = LPCValueFactory.CreateArray();
		_map = LPCValueFactory.CreateMapping();
		_this_skill.AsArray.Add(LPCValueFactory.Create(2795));
		if (skill_level > 15) {
			_this_skill.AsArray.Add(LPCValueFactory.Create((skill_level-15)*40));
		} else {
			_this_skill.AsArray.Add(LPCValueFactory.Create("?"));
		}
		
		_map.AsMapping.Add("level", LPCValueFactory.Create(16));
		_map.AsMapping.Add("prop", _this_skill);
		ret_arr.Add(_map);
		
		// For skill_level 17 the level-15 entry is appended here, after the level-16 entry; at 20
		// or more it is replaced next.
		if ((skill_level < 20) && (_skill != null)){
			ret_arr.Add(_skill);
			_skill = null;
		}

		_this_skill = LPCValueFactory.CreateArray();
		_map = LPCValueFactory.CreateMapping();
		_this_skill.AsArray.Add(LPCValueFactory.Create(4693));
		_this_skill.AsArray.Add(LPCValueFactory.Create(200));
		_this_skill.AsArray.Add(LPCValueFactory.Create(22188));
		_this_skill.AsArray.Add(LPCValueFactory.Create(1));
		_this_skill.AsArray.Add(LPCValueFactory.Create(3));
		_map.AsMapping.Add("level", LPCValueFactory.Create(20));
		_map.AsMapping.Add("prop", _this_skill);
		
		_skill = _map;
		
		// Skill_level 20 passes this check, so the level-20 entry comes before the level-21 entry.
		if ((skill_level < 21) && (_skill != null)){
			ret_arr.Add(_skill);
			_skill = null;
		}
		
		_this_skill = LPCValueFactory.CreateArray();
		_map = LPCValueFactory.CreateMapping();
		_this_skill.AsArray.Add(LPCValueFactory.Create(2767));
		if (skill_level > 20) {
			// This tier scales at 80 per level above 20: skill_level 22 gives 160.
			_this_skill.AsArray.Add(LPCValueFactory.Create((skill_level-20)*80));
		} else {
			_this_skill.AsArray.Add(LPCValueFactory.Create("?"));
		}
		_map.AsMapping.Add("level", LPCValueFactory.Create(21));
		_map.AsMapping.Add("prop", _this_skill);
		ret_arr.Add(_map);
		
		if ((skill_level < 25) && (_skill != null)){
			ret_arr.Add(_skill);
			_skill = null;
		}
		
		_this_skill = LPCValueFactory.CreateArray();
		_map = LPCValueFactory.CreateMapping();
		_this_skill.AsArray.Add(LPCValueFactory.Create(4693));
		_this_skill.AsArray.Add(LPCValueFactory.Create(200));
		_this_skill.AsArray.Add(LPCValueFactory.Create(22188));
		_this_skill.AsArray.Add(LPCValueFactory.Create(1));
		_this_skill.AsArray.Add(LPCValueFactory.Create(4));
		_map.AsMapping.Add("level", LPCValueFactory.Create(25));
		_map.AsMapping.Add("prop", _this_skill);
		_skill = _map;
		
		// Skill_level 20 adds the level-25 entry here, before the level-26 entry.
		if ((skill_level < 26) && (_skill != null)){
			ret_arr.Add(_skill);
			_skill = null;
		}
		
		_this_skill = LPCValueFactory.CreateArray();
		_map = LPCValueFactory.CreateMapping();
		_this_skill.AsArray.Add(LPCValueFactory.Create(25));
		if (skill_level > 25) {
			_this_skill.AsArray.Add(LPCValueFactory.Create((skill_level-25)*50));
		} else {
			_this_skill.AsArray.Add(LPCValueFactory.Create("?"));
		}
		_map.AsMapping.Add("level", LPCValueFactory.Create(26));
		_map.AsMapping.Add("prop", _this_skill);
		ret_arr.Add(_map);
		
		// _skill is not read after this check, so at 30 or more the level-25 entry is dropped.
		if ((skill_level < 30) && (_skill != null)){
			ret_arr.Add(_skill);
			_skill = null;
		}
		
		// The level-30 entry is always appended last, with no pending check.
		_this_skill = LPCValueFactory.CreateArray();
		_map = LPCValueFactory.CreateMapping();
		_this_skill.AsArray.Add(LPCValueFactory.Create(4693));
		_this_skill.AsArray.Add(LPCValueFactory.Create(200));
		_this_skill.AsArray.Add(LPCValueFactory.Create(22188));
		_this_skill.AsArray.Add(LPCValueFactory.Create(1));
		_this_skill.AsArray.Add(LPCValueFactory.Create(5));
		_map.AsMapping.Add("level", LPCValueFactory.Create(30));
		_map.AsMapping.Add("prop", _this_skill);
		ret_arr.Add(_map);

		// Skill_level 0 yields 11 entries with all values "?". Skill_level 20 yields 9 entries (1,
		// 6, 11, 16, 20, 21, 25, 26, 30), and 30 or more yields 7.
		return ret;
	}
	/// <summary>
	/// Picks three localized strings for box ids 1 to 12 and one of three states, and joins them
	/// with no separator. Any other id returns an empty string.
	/// </summary>
	private static object CALC_WEEKEND_BONUS_BOX_DESC(int boxId,bool enable,bool isFinish)
	{
		// Starting from empty lets every box after the first use += and still produce only its own
		// three strings.
		string result = string.Empty;
		
		// Box 1 assigns where the others append. The result is the same, because at most one box
		// block runs per call.
		if (boxId == 1)
		{
			// States are checked in order: disabled first, whatever isFinish is; then enabled and
			// unfinished; the final else covers enabled and finished.
			if (!enable)
			{
				result = L.CALC_WEEKEND_BONUS_BOX_DESC_1;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_2;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_3;
			}
			else if (enable && !isFinish)
			{
				result = L.CALC_WEEKEND_BONUS_BOX_DESC_4;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_5;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_6;
			}
			else {
				result = L.CALC_WEEKEND_BONUS_BOX_DESC_7;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_8;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_9;
			}
		}
		// Each box from 2 on takes the next nine localized strings, three per state, in the same
		// state order as box 1.
		if (boxId == 2)
		{
			if (!enable)
			{
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_10;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_11;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_12;
			}
			else if (enable && !isFinish)
			{
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_13;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_14;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_15;
			}
			else {
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_16;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_17;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_18;
			}
		}
		if (boxId == 3)
		{
			if (!enable)
			{
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_19;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_20;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_21;
			}
			else if (enable && !isFinish)
			{
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_22;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_23;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_24;
			}
			else {
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_25;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_26;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_27;
			}
		}
		if (boxId == 4)
		{
			if (!enable)
			{
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_28;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_29;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_30;
			}
			else if (enable && !isFinish)
			{
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_31;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_32;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_33;
			}
			else {
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_34;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_35;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_36;
			}
		}
		if (boxId == 5)
		{
			if (!enable)
			{
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_37;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_38;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_39;
			}
			else if (enable && !isFinish)
			{
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_40;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_41;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_42;
			}
			else {
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_43;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_44;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_45;
			}
		}
		if (boxId == 6)
		{
			if (!enable)
			{
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_46;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_47;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_48;
			}
			else if (enable && !isFinish)
			{
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_49;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_50;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_51;
			}
			else {
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_52;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_53;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_54;
			}
		}
		if (boxId == 7)
		{
			if (!enable)
			{
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_55;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_56;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_57;
			}
			else if (enable && !isFinish)
			{
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_58;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_59;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_60;
			}
			else {
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_61;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_62;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_63;
			}
		}
		// Box 8 uses strings 64 to 72, following the same nine-per-box pattern.
		if (boxId == 8)
		{
			
			if (!enable)
			{
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_64;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_65;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_66;
			}
			else if (enable && !isFinish)
			{
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_67;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_68;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_69;
			}
			else {
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_70;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_71;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_72;
			}
		}
		if (boxId == 9)
		{
			if (!enable)
			{
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_73;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_74;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_75;
			}
			else if (enable && !isFinish)
			{
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_76;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_77;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_78;
			}
			else {
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_79;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_80;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_81;
			}
		}
		if (boxId == 10)
		{
			if (!enable)
			{
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_82;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_83;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_84;
			}
			else if (enable && !isFinish)
			{
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_85;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_86;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_87;
			}
			else {
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_88;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_89;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_90;
			}
		}
		if (boxId == 11)
		{
			if (!enable)
			{
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_91;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_92;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_93;
			}
			else if (enable && !isFinish)
			{
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_94;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_95;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_96;
			}
			else {
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_97;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_98;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_99;
			}
		}
		// Box 12 uses the last nine strings, 100 to 108.
		if (boxId == 12)
		{
			if (!enable)
			{
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_100;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_101;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_102;
			}
			else if (enable && !isFinish)
			{
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_103;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_104;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_105;
			}
			else {
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_106;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_107;
				result += L.CALC_WEEKEND_BONUS_BOX_DESC_108;
			}
		}
		
		
		// A plain string is returned through the object return type.
		return result;
	}
	/// <summary>
	/// Returns the shared weekRebates array after setPacket1 to setPacket6 have each appended one
	/// mapping, so ids "1" to "6" appear in that order.
	/// </summary>
	private static object CALC_WEEK_REBATE()
	{
		// A new array is needed on each call; the packet methods only append, so reusing the old
		// one would keep the earlier entries as well.
		weekRebates = LPCValueFactory.CreateArray();
		setPacket1();
		setPacket2();
		setPacket3();
		setPacket4();
		setPacket5();
		setPacket6();
		return weekRebates;
	}
	/// <summary>
	/// Appends package 1: a mapping with id, icon, a four-line desc, the package count from
	/// ActivityM, and a fixed diamonds value.
	/// </summary>
	private static void setPacket1()
	{
		LPCValue inst=LPCValueFactory.CreateMapping();
		
		int count=ActivityM.GetWeekRebatePackage(1);
		inst.AsMapping.Add("id",LPCValueFactory.Create("1"));
		inst.AsMapping.Add("icon",LPCValueFactory.Create("40720"));
		
		// The first format argument is [ffc75a] when count is above 0 and [8e8e8e] otherwise, and
		// the second is count; a count of 0 gets [8e8e8e].
		string c=string.Format(L.CALC_WEEK_REBATE_P1_NAME,count>0?"[ffc75a]":"[8e8e8e]",count);
		// Takes no package number, so every packet shows the same d, and d does not affect the
		// fixed "diamonds" value.
		int d=ActivityM.GetWeekRebateDiamonds();
		string e=string.Format(L.CALC_WEEK_REBATE_P1_NEED,d>0?"[d9d9d9]":"[8e8e8e]",d);
		string f=L.CALC_WEEK_REBATE_P1_EXPLAIN;
		
		string g=L.CALC_WEEK_REBATE_P1_ITEM1;
		// The desc joins the name, need, explain and item lines with "\n", in that order.
		string h=c+"\n"+e+"\n"+f+"\n"+g;
		
		inst.AsMapping.Add("desc",LPCValueFactory.Create(h));
		inst.AsMapping.Add("cnt",LPCValueFactory.Create(count));
		// Fixed per package: 100 here, then 500, 1000, 2000, 5000 and 10000 for packages 2 to 6.
		inst.AsMapping.Add("diamonds",LPCValueFactory.Create(100));
		
		// This needs weekRebates to exist already, which only CALC_WEEK_REBATE ensures before it
		// calls this method.
		weekRebates.AsArray.Add(inst);
	}
	
	/// <summary>
	/// Same steps as setPacket1, for package 2, with the P2 strings and diamonds 500.
	/// </summary>
	private static void setPacket2()
	{
		LPCValue inst=LPCValueFactory.CreateMapping();
		
		int count=ActivityM.GetWeekRebatePackage(2);
		inst.AsMapping.Add("id",LPCValueFactory.Create("2"));
		inst.AsMapping.Add("icon",LPCValueFactory.Create("40720"));
		
		string c=string.Format(L.CALC_WEEK_REBATE_P2_NAME,count>0?"[ffc75a]":"[8e8e8e]",count);
		int d=ActivityM.GetWeekRebateDiamonds();
		string e=string.Format(L.CALC_WEEK_REBATE_P2_NEED,d>0?"[d9d9d9]":"[8e8e8e]",d);
		string f=L.CALC_WEEK_REBATE_P2_EXPLAIN;
		string g=L.CALC_WEEK_REBATE_P2_ITEM1;
		string h=c+"\n"+e+"\n"+f+"\n"+g;
		
		inst.AsMapping.Add("desc",LPCValueFactory.Create(h));
		inst.AsMapping.Add("cnt",LPCValueFactory.Create(count));
		inst.AsMapping.Add("diamonds",LPCValueFactory.Create(500));
		
		weekRebates.AsArray.Add(inst);
	}
	/// <summary>
	/// Package 3: P3 strings, diamonds 1000.
	/// </summary>
	private static void setPacket3()
	{
		LPCValue inst=LPCValueFactory.CreateMapping();
		
		int count=ActivityM.GetWeekRebatePackage(3);
		inst.AsMapping.Add("id",LPCValueFactory.Create("3"));
		inst.AsMapping.Add("icon",LPCValueFactory.Create("40720"));
		
		string c=string.Format(L.CALC_WEEK_REBATE_P3_NAME,count>0?"[ffc75a]":"[8e8e8e]",count);
		int d=ActivityM.GetWeekRebateDiamonds();
		string e=string.Format(L.CALC_WEEK_REBATE_P3_NEED,d>0?"[d9d9d9]":"[8e8e8e]",d);
		string f=L.CALC_WEEK_REBATE_P3_EXPLAIN;
		string g=L.CALC_WEEK_REBATE_P3_ITEM1;
		string h=c+"\n"+e+"\n"+f+"\n"+g;
		
		inst.AsMapping.Add("desc",LPCValueFactory.Create(h));
		inst.AsMapping.Add("cnt",LPCValueFactory.Create(count));
		inst.AsMapping.Add("diamonds",LPCValueFactory.Create(1000));
		
		weekRebates.AsArray.Add(inst);
	}
	/// <summary>
	/// Package 4: P4 strings, diamonds 2000.
	/// </summary>
	private static void setPacket4()
	{
		LPCValue inst=LPCValueFactory.CreateMapping();
		
		int count=ActivityM.GetWeekRebatePackage(4);
		inst.AsMapping.Add("id",LPCValueFactory.Create("4"));
		inst.AsMapping.Add("icon",LPCValueFactory.Create("40720"));
		
		string c=string.Format(L.CALC_WEEK_REBATE_P4_NAME,count>0?"[ffc75a]":"[8e8e8e]",count);
		int d=ActivityM.GetWeekRebateDiamonds();
		string e=string.Format(L.CALC_WEEK_REBATE_P4_NEED,d>0?"[d9d9d9]":"[8e8e8e]",d);
		string f=L.CALC_WEEK_REBATE_P4_EXPLAIN;
		string g=L.CALC_WEEK_REBATE_P4_ITEM1;
		string h=c+"\n"+e+"\n"+f+"\n"+g;
		
		inst.AsMapping.Add("desc",LPCValueFactory.Create(h));
		inst.AsMapping.Add("cnt",LPCValueFactory.Create(count));
		inst.AsMapping.Add("diamonds",LPCValueFactory.Create(2000));
		
		weekRebates.AsArray.Add(inst);
	}
	/// <summary>
	/// Package 5: P5 strings, diamonds 5000.
	/// </summary>
	private static void setPacket5()
	{
		LPCValue inst=LPCValueFactory.CreateMapping();
		
		int count=ActivityM.GetWeekRebatePackage(5);
		inst.AsMapping.Add("id",LPCValueFactory.Create("5"));
		inst.AsMapping.Add("icon",LPCValueFactory.Create("40720"));
		
		string c=string.Format(L.CALC_WEEK_REBATE_P5_NAME,count>0?"[ffc75a]":"[8e8e8e]",count);
		int d=ActivityM.GetWeekRebateDiamonds();
		string e=string.Format(L.CALC_WEEK_REBATE_P5_NEED,d>0?"[d9d9d9]":"[8e8e8e]",d);
		string f=L.CALC_WEEK_REBATE_P5_EXPLAIN;
		string g=L.CALC_WEEK_REBATE_P5_ITEM1;
		string h=c+"\n"+e+"\n"+f+"\n"+g;
		
		inst.AsMapping.Add("desc",LPCValueFactory.Create(h));
		inst.AsMapping.Add("cnt",LPCValueFactory.Create(count));
		inst.AsMapping.Add("diamonds",LPCValueFactory.Create(5000));
		
		weekRebates.AsArray.Add(inst);
	}
	/// <summary>
	/// Package 6: P6 strings, diamonds 10000; this is the last entry appended.
	/// </summary>
	private static void setPacket6()
	{
		LPCValue inst=LPCValueFactory.CreateMapping();
		
		int count=ActivityM.GetWeekRebatePackage(6);
		inst.AsMapping.Add("id",LPCValueFactory.Create("6"));
		inst.AsMapping.Add("icon",LPCValueFactory.Create("40720"));
		
		
		string c=string.Format(L.CALC_WEEK_REBATE_P6_NAME,count>0?"[ffc75a]":"[8e8e8e]",count);
		int d=ActivityM.GetWeekRebateDiamonds();
		string e=string.Format(L.CALC_WEEK_REBATE_P6_NEED,d>0?"[d9d9d9]":"[8e8e8e]",d);
		string f=L.CALC_WEEK_REBATE_P6_EXPLAIN;
		string g=L.CALC_WEEK_REBATE_P6_ITEM1;
		string h=c+"\n"+e+"\n"+f+"\n"+g;
		
		inst.AsMapping.Add("desc",LPCValueFactory.Create(h));
		inst.AsMapping.Add("cnt",LPCValueFactory.Create(count));
		inst.AsMapping.Add("diamonds",LPCValueFactory.Create(10000));
		
		weekRebates.AsArray.Add(inst);
	}
	/// <summary>
	/// Builds the same level/prop layout as CALC_WAR_MAMMOTH_PROP, with other first elements and
	/// rates, and stops at level 20. Here the level-20 milestone is always added last, so only the
	/// level-10 and level-15 milestones move or drop out.
	/// </summary>
	private static object CALC_WITCH_DOCTOR_PROP(int skill_level)
	{
		var ret = LPCValueFactory.CreateArray();
		var ret_arr = ret.AsArray;
		LPCValue 	_skill = null;		

		var _this_skill = LPCValueFactory.CreateArray();
		var _map = LPCValueFactory.CreateMapping();
		_this_skill.AsArray.Add(LPCValueFactory.Create(3));
		if (skill_level > 0) {
			// Skill_level 12 gives [3, 960], and zero or a negative level gives "?".
			_this_skill.AsArray.Add(LPCValueFactory.Create(skill_level*80));
		} else {
			_this_skill.AsArray.Add(LPCValueFactory.Create("?"));
		}		
		_map.AsMapping.Add("level", LPCValueFactory.Create(1));
		_map.AsMapping.Add("prop", _this_skill);
		ret_arr.Add(_map);
		
		_this_skill = LPCValueFactory.CreateArray();
		_map = LPCValueFactory.CreateMapping();
		_this_skill.AsArray.Add(LPCValueFactory.Create(2775));
		if (skill_level > 5) {
			// Skill_level 12 gives (12-5)*45 = 315.
			_this_skill.AsArray.Add(LPCValueFactory.Create((skill_level-5)*45));
		} else {
			_this_skill.AsArray.Add(LPCValueFactory.Create("?"));
		}
		_map.AsMapping.Add("level", LPCValueFactory.Create(6));
		_map.AsMapping.Add("prop", _this_skill);
		ret_arr.Add(_map);
		
		_this_skill = LPCValueFactory.CreateArray();
		_map = LPCValueFactory.CreateMapping();
		_this_skill.AsArray.Add(LPCValueFactory.Create(4693));
		_this_skill.AsArray.Add(LPCValueFactory.Create(200));
		_this_skill.AsArray.Add(LPCValueFactory.Create(22062));
		_this_skill.AsArray.Add(LPCValueFactory.Create(1));
		_this_skill.AsArray.Add(LPCValueFactory.Create(1));
		_map.AsMapping.Add("level", LPCValueFactory.Create(10));
		_map.AsMapping.Add("prop", _this_skill);
		
		_skill = _map;
		if ((skill_level < 11) && (_skill != null)){
			ret_arr.Add(_skill);
			_skill = null;
		}
		
		_this_skill = LPCValueFactory.CreateArray();
		_map = LPCValueFactory.CreateMapping();
		_this_skill.AsArray.Add(LPCValueFactory.Create(2977));
		if (skill_level > 10) {
			// This tier scales at 15 per level above 10: skill_level 12 gives 30.
			_this_skill.AsArray.Add(LPCValueFactory.Create((skill_level-10)*15));
		} else {
			_this_skill.AsArray.Add(LPCValueFactory.Create("?"));
		}
		_map.AsMapping.Add("level", LPCValueFactory.Create(11));
		_map.AsMapping.Add("prop", _this_skill);
		ret_arr.Add(_map);
		
		// At 15 or more the level-10 entry is replaced just below and never added.
		if ((skill_level < 15) && (_skill != null)){
			ret_arr.Add(_skill);
			_skill = null;
		}
		
		_this_skill = LPCValueFactory.CreateArray();
		_map = LPCValueFactory.CreateMapping();
		_this_skill.AsArray.Add(LPCValueFactory.Create(4693));
		_this_skill.AsArray.Add(LPCValueFactory.Create(200));
		_this_skill.AsArray.Add(LPCValueFactory.Create(22062));
		_this_skill.AsArray.Add(LPCValueFactory.Create(1));
		_this_skill.AsArray.Add(LPCValueFactory.Create(2));
		_map.AsMapping.Add("level", LPCValueFactory.Create(15));
		_map.AsMapping.Add("prop", _this_skill);
		_skill = _map;
		
		if ((skill_level < 16) && (_skill != null)){
			ret_arr.Add(_skill);
			_skill = null;
		}
		
		_this_skill = LPCValueFactory.CreateArray();
		_map = LPCValueFactory.CreateMapping();
		_this_skill.AsArray.Add(LPCValueFactory.Create(2795));
		if (skill_level > 15) {
			// Skill_level 18 gives (18-15)*30 = 90.
			_this_skill.AsArray.Add(LPCValueFactory.Create((skill_level-15)*30));
		} else {
			_this_skill.AsArray.Add(LPCValueFactory.Create("?"));
		}
		
		_map.AsMapping.Add("level", LPCValueFactory.Create(16));
		_map.AsMapping.Add("prop", _this_skill);
		ret_arr.Add(_map);
		
		// _skill is not read after this, so at 20 or more the level-15 entry is left out.
		if ((skill_level < 20) && (_skill != null)){
			ret_arr.Add(_skill);
			_skill = null;
		}
		
		_this_skill = LPCValueFactory.CreateArray();
		_map = LPCValueFactory.CreateMapping();
		_this_skill.AsArray.Add(LPCValueFactory.Create(4693));
		_this_skill.AsArray.Add(LPCValueFactory.Create(200));
		_this_skill.AsArray.Add(LPCValueFactory.Create(22062));
		_this_skill.AsArray.Add(LPCValueFactory.Create(1));
		_this_skill.AsArray.Add(LPCValueFactory.Create(3));
		_map.AsMapping.Add("level", LPCValueFactory.Create(20));
		_map.AsMapping.Add("prop", _this_skill);
		
		// Skill_level 0 yields 7 entries ending with this one; skill_level 20 yields 5 (levels 1,
		// 6, 11, 16, 20).
		ret_arr.Add(_map);
		
		return ret;
	}
	
	
}
