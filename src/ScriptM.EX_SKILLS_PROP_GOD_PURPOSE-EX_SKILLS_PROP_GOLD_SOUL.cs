/*
 * Turns a skill level into an LPC array of property rules for two skills; each rule is a mapping
 * holding a "prop" pair (property id, amount) and the "level" it applies from. Both methods walk a
 * fixed series of property groups. For each group, a tier table indexed by the skill level gives
 * the amount already earned, which is added straight to the result when non-zero, and a second
 * table gives the increase reached at the group's next threshold. Among the groups that compete
 * through nextLevel, only the nearest upcoming threshold is kept as a preview, while the last
 * groups of each method always add their next threshold to desc. The previews are then sorted by
 * level and appended after the earned rules, so the array lists current bonuses first and upcoming
 * ones in ascending level order.
 */
using System;
using System.Collections.Generic;
using Logic;
using Logic.LPC;
using UnityEngine;

public partial class ScriptM
{
    //[ static 神圣洞察 ]
    private static object EX_SKILLS_PROP_GOD_PURPOSE(int skill_level)
    {
    	// Smallest upcoming threshold seen so far among the competing groups; int.MaxValue means
    	// none yet and is tested at the end before use.
    	int nextLevel = int.MaxValue;
    	// Threshold levels whose preview rules will be appended, later sorted ascending.
    	List<int> desc = new List<int>();
    	// Preview rules keyed by threshold level. Each group's thresholds fall on a different
    	// residue mod 20 (氣 1,6,11,16; 臂力 3,8,13,18; 智力 4,14; 命中 9,19; 技氣 5,15; 戾氣 0,10; 根骨 2; 身法
    	// 7; 速度 12; 寵氣 17), so Add never meets a duplicate key.
    	Dictionary<int, LPCValue> details = new Dictionary<int, LPCValue>();

        // [ 氣 ]
    	LPCValue effectsArr = LPCValueFactory.CreateArray();
    	// 提高氣
    	LPCValue e, rule;
    	// The tier index counts how many 5-level thresholds (1, 6, 11, ... 26) skill_level has
    	// reached: for skill_level 7, (7+4)/5 = 2, which gives 400. The trailing 0 lets the
    	// lookahead below index one past the last tier; skill_level from 0 to 30 keeps every index
    	// in this method within its table.
    	int bonus = new [] {0, 200, 400, 700, 1000, 1500, 2000, 0}[(skill_level + 4) / 5];
    	// Skill levels below the group's first threshold give 0 and add no current rule.
    	if (bonus > 0) {
    		e = LPCValueFactory.CreateArray();
    		e.AsArray.Add(LPCValueFactory.Create(2772));
    		e.AsArray.Add(LPCValueFactory.Create(bonus));
    		rule = LPCValueFactory.CreateMapping();
    		rule.AsMapping.Add("prop", e);
    		// The level stored on a current rule is the group's first unlock level, not the tier
    		// reached.
    		rule.AsMapping.Add("level", LPCValueFactory.Create(1));
    		effectsArr.AsArray.Add(rule);
    	}
    	// Next threshold for this group: skill_level 7 gives 1 + 2*5 = 11, the level where the
    	// tier index becomes 3.
    	int lv = 1 + (skill_level + 4) / 5 * 5;
    	// Entries are the differences between consecutive tiers of the table above (200-0,
    	// 400-200, 700-400, ...). (lv+4)/5 is always the current tier index plus one, so bonus is
    	// the increase gained at lv, 300 for lv 11.
    	bonus = new [] {0, 200, 200, 300, 300, 500, 500, 0}[(lv + 4) / 5];
    	// A preview is recorded only for a threshold that still exists (at most 26, with a
    	// non-zero increase) and that comes sooner than any earlier group's; groups checked later
    	// can still replace it.
    	if (lv <= 26 && lv < nextLevel && bonus > 0) {
    		nextLevel = lv;
    		e = LPCValueFactory.CreateArray();
    		e.AsArray.Add(LPCValueFactory.Create(2772));
    		e.AsArray.Add(LPCValueFactory.Create(bonus));
    		rule = LPCValueFactory.CreateMapping();
    		rule.AsMapping.Add("prop", e);
    		rule.AsMapping.Add("level", LPCValueFactory.Create(lv));
    		// Only the rule for the final nextLevel is read back from details later.
    		details.Add(lv, rule);
    	}
        // [ 根骨 ]
    	bonus = new [] {0, 200, 700, 0}[(skill_level + 18) / 20];
    	if (bonus > 0) {
    		e = LPCValueFactory.CreateArray();
    		e.AsArray.Add(LPCValueFactory.Create(2978));
    		e.AsArray.Add(LPCValueFactory.Create(bonus));
    		rule = LPCValueFactory.CreateMapping();
    		rule.AsMapping.Add("prop", e);
    		rule.AsMapping.Add("level", LPCValueFactory.Create(2));
    		effectsArr.AsArray.Add(rule);
    	}
    	lv = 2 + (skill_level + 18) / 20 * 20;
    	// (lv+20)/20 again equals the current tier index plus one; the increments are 200 and
    	// 700-200 = 500.
    	bonus = new [] {0, 200, 500, 0}[(lv + 20) / 20];
    	if (lv <= 22 && lv < nextLevel && bonus > 0) {
    		nextLevel = lv;
    		e = LPCValueFactory.CreateArray();
    		e.AsArray.Add(LPCValueFactory.Create(2978));
    		e.AsArray.Add(LPCValueFactory.Create(bonus));
    		rule = LPCValueFactory.CreateMapping();
    		rule.AsMapping.Add("prop", e);
    		rule.AsMapping.Add("level", LPCValueFactory.Create(lv));
    		details.Add(lv, rule);
    	}
    	// [ 臂力 ]
    	bonus = new [] {0, 200, 400, 700, 1000, 1500, 2000, 0}[(skill_level + 2) / 5];
    	if (bonus > 0) {
    		e = LPCValueFactory.CreateArray();
    		e.AsArray.Add(LPCValueFactory.Create(25));
    		e.AsArray.Add(LPCValueFactory.Create(bonus));
    		rule = LPCValueFactory.CreateMapping();
    		rule.AsMapping.Add("prop", e);
    		rule.AsMapping.Add("level", LPCValueFactory.Create(3));
    		effectsArr.AsArray.Add(rule);
    	}
    	lv = 3 + (skill_level + 2) / 5 * 5;
    	bonus = new [] {0, 200, 200, 300, 300, 500, 500, 0}[(lv + 2) / 5];
    	if (lv <= 28 && lv < nextLevel && bonus > 0) {
    		nextLevel = lv;
    		e = LPCValueFactory.CreateArray();
    		e.AsArray.Add(LPCValueFactory.Create(25));
    		e.AsArray.Add(LPCValueFactory.Create(bonus));
    		rule = LPCValueFactory.CreateMapping();
    		rule.AsMapping.Add("prop", e);
    		rule.AsMapping.Add("level", LPCValueFactory.Create(lv));
    		details.Add(lv, rule);
    	}
    	// [ 智力 ]
    	bonus = new [] {0, 200, 500, 1000, 0}[(skill_level + 6) / 10];
    	if (bonus > 0) {
    		e = LPCValueFactory.CreateArray();
    		e.AsArray.Add(LPCValueFactory.Create(10));
    		e.AsArray.Add(LPCValueFactory.Create(bonus));
    		rule = LPCValueFactory.CreateMapping();
    		rule.AsMapping.Add("prop", e);
    		rule.AsMapping.Add("level", LPCValueFactory.Create(4));
    		effectsArr.AsArray.Add(rule);
    	}
    	lv = 4 + (skill_level + 6) / 10 * 10;
    	bonus = new [] {0, 200, 300, 500, 0}[(lv + 6) / 10];
    	if (lv <= 24 && lv < nextLevel && bonus > 0) {
    		nextLevel = lv;
    		e = LPCValueFactory.CreateArray();
    		e.AsArray.Add(LPCValueFactory.Create(10));
    		e.AsArray.Add(LPCValueFactory.Create(bonus));
    		rule = LPCValueFactory.CreateMapping();
    		rule.AsMapping.Add("prop", e);
    		rule.AsMapping.Add("level", LPCValueFactory.Create(lv));
    		details.Add(lv, rule);
    	}
    	// [ 身法 ]
    	bonus = new [] {0, 200, 700, 0}[(skill_level + 13) / 20];
    	if (bonus > 0) {
    		e = LPCValueFactory.CreateArray();
    		e.AsArray.Add(LPCValueFactory.Create(2980));
    		e.AsArray.Add(LPCValueFactory.Create(bonus));
    		rule = LPCValueFactory.CreateMapping();
    		rule.AsMapping.Add("prop", e);
    		rule.AsMapping.Add("level", LPCValueFactory.Create(7));
    		effectsArr.AsArray.Add(rule);
    	}
    	lv = 7 + (skill_level + 13) / 20 * 20;
    	bonus = new [] {0, 200, 500, 0}[(lv + 13) / 20];
    	if (lv <= 27 && lv < nextLevel && bonus > 0) {
    		nextLevel = lv;
    		e = LPCValueFactory.CreateArray();
    		e.AsArray.Add(LPCValueFactory.Create(2980));
    		e.AsArray.Add(LPCValueFactory.Create(bonus));
    		rule = LPCValueFactory.CreateMapping();
    		rule.AsMapping.Add("prop", e);
    		rule.AsMapping.Add("level", LPCValueFactory.Create(lv));
    		details.Add(lv, rule);
    	}
    	// [ 命中 ]
    	bonus = new [] {0, 200, 500, 1000, 0}[(skill_level + 1) / 10];
    	if (bonus > 0) {
    		e = LPCValueFactory.CreateArray();
    		e.AsArray.Add(LPCValueFactory.Create(2768));
    		e.AsArray.Add(LPCValueFactory.Create(bonus));
    		rule = LPCValueFactory.CreateMapping();
    		rule.AsMapping.Add("prop", e);
    		rule.AsMapping.Add("level", LPCValueFactory.Create(9));
    		effectsArr.AsArray.Add(rule);
    	}
    	lv = 9 + (skill_level + 1) / 10 * 10;
    	bonus = new [] {0, 200, 300, 500, 0}[(lv + 1) / 10];
    	if (lv <= 29 && lv < nextLevel && bonus > 0) {
    		nextLevel = lv;
    		e = LPCValueFactory.CreateArray();
    		e.AsArray.Add(LPCValueFactory.Create(2768));
    		e.AsArray.Add(LPCValueFactory.Create(bonus));
    		rule = LPCValueFactory.CreateMapping();
    		rule.AsMapping.Add("prop", e);
    		rule.AsMapping.Add("level", LPCValueFactory.Create(lv));
    		details.Add(lv, rule);
    	}
    	// [ 速度 ]
    	bonus = new [] {0, 300, 0}[(skill_level + 8) / 20];
    	if (bonus > 0) {
    		e = LPCValueFactory.CreateArray();
    		e.AsArray.Add(LPCValueFactory.Create(2979));
    		e.AsArray.Add(LPCValueFactory.Create(bonus));
    		rule = LPCValueFactory.CreateMapping();
    		rule.AsMapping.Add("prop", e);
    		rule.AsMapping.Add("level", LPCValueFactory.Create(12));
    		effectsArr.AsArray.Add(rule);
    	}
    	lv = 12 + (skill_level + 8) / 20 * 20;
    	bonus = new [] {0, 300, 0}[(lv + 8) / 20];
    	// With one tier, the only preview is level 12 itself, offered while skill_level is below
    	// 12.
    	if (lv <= 12 && lv < nextLevel && bonus > 0) {
    		nextLevel = lv;
    		e = LPCValueFactory.CreateArray();
    		e.AsArray.Add(LPCValueFactory.Create(2979));
    		e.AsArray.Add(LPCValueFactory.Create(bonus));
    		rule = LPCValueFactory.CreateMapping();
    		rule.AsMapping.Add("prop", e);
    		rule.AsMapping.Add("level", LPCValueFactory.Create(lv));
    		details.Add(lv, rule);
    	}
    	// [ 寵氣 ]
    	bonus = new [] {0, 300, 0}[(skill_level + 3) / 20];
    	if (bonus > 0) {
    		e = LPCValueFactory.CreateArray();
    		e.AsArray.Add(LPCValueFactory.Create(2981));
    		e.AsArray.Add(LPCValueFactory.Create(bonus));
    		rule = LPCValueFactory.CreateMapping();
    		rule.AsMapping.Add("prop", e);
    		rule.AsMapping.Add("level", LPCValueFactory.Create(17));
    		effectsArr.AsArray.Add(rule);
    	}
    	lv = 17 + (skill_level + 3) / 20 * 20;
    	bonus = new [] {0, 300, 0}[(lv + 3) / 20];
    	if (lv <= 17 && lv < nextLevel && bonus > 0) {
    		nextLevel = lv;
    		e = LPCValueFactory.CreateArray();
    		e.AsArray.Add(LPCValueFactory.Create(2981));
    		e.AsArray.Add(LPCValueFactory.Create(bonus));
    		rule = LPCValueFactory.CreateMapping();
    		rule.AsMapping.Add("prop", e);
    		rule.AsMapping.Add("level", LPCValueFactory.Create(lv));
    		details.Add(lv, rule);
    	}
    	// [ 技氣 ]
    	bonus = new [] {0, 200, 500, 1000, 0}[(skill_level + 5) / 10];
    	if (bonus > 0) {
    		e = LPCValueFactory.CreateArray();
    		e.AsArray.Add(LPCValueFactory.Create(520));
    		e.AsArray.Add(LPCValueFactory.Create(bonus));
    		rule = LPCValueFactory.CreateMapping();
    		rule.AsMapping.Add("prop", e);
    		rule.AsMapping.Add("level", LPCValueFactory.Create(5));
    		effectsArr.AsArray.Add(rule);
    	}
    	lv = 5 + (skill_level + 5) / 10 * 10;
    	bonus = new [] {0, 200, 300, 500, 0}[(lv + 5) / 10];
    	// This group and the next skip the nextLevel competition: while a threshold remains (lv at
    	// most 25), its preview is always added to desc alongside the one nearest competing
    	// preview.
    	if (lv <= 25) {
    		e = LPCValueFactory.CreateArray();
    		e.AsArray.Add(LPCValueFactory.Create(520));
    		e.AsArray.Add(LPCValueFactory.Create(bonus));
    		rule = LPCValueFactory.CreateMapping();
    		rule.AsMapping.Add("prop", e);
    		rule.AsMapping.Add("level", LPCValueFactory.Create(lv));
    		desc.Add(lv);
    		details.Add(lv, rule);
    	}
    	// [ 戾氣 ]
    	bonus = new [] {0, 200, 500, 1000, 0}[(skill_level) / 10];
    	if (bonus > 0) {
    		e = LPCValueFactory.CreateArray();
    		e.AsArray.Add(LPCValueFactory.Create(2993));
    		e.AsArray.Add(LPCValueFactory.Create(bonus));
    		rule = LPCValueFactory.CreateMapping();
    		rule.AsMapping.Add("prop", e);
    		rule.AsMapping.Add("level", LPCValueFactory.Create(10));
    		effectsArr.AsArray.Add(rule);
    	}
    	lv = 10 + (skill_level) / 10 * 10;
    	bonus = new [] {0, 200, 300, 500, 0}[(lv) / 10];
    	// Always previewed while a threshold remains, up to 30.
    	if (lv <= 30) {
    		e = LPCValueFactory.CreateArray();
    		e.AsArray.Add(LPCValueFactory.Create(2993));
    		e.AsArray.Add(LPCValueFactory.Create(bonus));
    		rule = LPCValueFactory.CreateMapping();
    		rule.AsMapping.Add("prop", e);
    		rule.AsMapping.Add("level", LPCValueFactory.Create(lv));
    		desc.Add(lv);
    		details.Add(lv, rule);
    	}
		
    	// Only the single nearest competing threshold is shown; nothing is added once every
    	// competing group has reached its last tier.
    	if (nextLevel != int.MaxValue)
    		desc.Add(nextLevel);
    	// Sorting puts previews in ascending level order. For skill_level 7, desc holds 15 (技氣)
    	// and 10 (戾氣), plus nextLevel 8 (臂力 beats 氣's 11), giving 8, 10, 15.
    	desc.Sort();
		
    	// Preview rules go after all current rules; for skill_level 7 the array holds current
    	// rules with levels 1, 2, 3, 4, 7, 5, then previews 8, 10, 15.
    	for (int i = 0; i < desc.Count; i++)
    		effectsArr.AsArray.Add(details[desc[i]]);
		
    	// The declared return type is object; the value is the LPC array built above.
    	return effectsArr;
    }

    //[ soul 加気 ]
    private static object EX_SKILLS_PROP_GOLD_SOUL(int skill_level)
    {
    	// Same structure as the first method: the nearest competing threshold, the always-shown
    	// previews and their rules.
    	int nextLevel = int.MaxValue;
    	List<int> desc = new List<int>();
    	Dictionary<int, LPCValue> details = new Dictionary<int, LPCValue>();

        // [ 氣 ]
    	LPCValue effectsArr = LPCValueFactory.CreateArray();
    	// 提高氣
    	LPCValue e, rule;
    	// Ten-level tiers at 1, 11, 21, worth 1, 2, 3. Skill_level from 0 to 30 keeps every index
    	// in this method in range, including the lookahead one past the top tier.
    	int bonus = new [] {0, 1, 2, 3, 0}[(skill_level + 9) / 10];
    	if (bonus > 0) {
    		e = LPCValueFactory.CreateArray();
    		e.AsArray.Add(LPCValueFactory.Create(5));
    		e.AsArray.Add(LPCValueFactory.Create(bonus));
    		rule = LPCValueFactory.CreateMapping();
    		rule.AsMapping.Add("prop", e);
    		rule.AsMapping.Add("level", LPCValueFactory.Create(1));
    		effectsArr.AsArray.Add(rule);
    	}
    	int lv = 1 + (skill_level + 9) / 10 * 10;
    	// Each tier adds 1, so every preview in the first four groups carries 1.
    	bonus = new [] {0, 1, 1, 1, 0}[(lv + 9) / 10];
    	// For skill_level 0, lv is 1 here and becomes nextLevel; the later groups, with thresholds
    	// 2, 3, 4 and beyond, cannot replace it.
    	if (lv <= 21 && lv < nextLevel && bonus > 0) {
    		nextLevel = lv;
    		e = LPCValueFactory.CreateArray();
    		e.AsArray.Add(LPCValueFactory.Create(5));
    		e.AsArray.Add(LPCValueFactory.Create(bonus));
    		rule = LPCValueFactory.CreateMapping();
    		rule.AsMapping.Add("prop", e);
    		rule.AsMapping.Add("level", LPCValueFactory.Create(lv));
    		details.Add(lv, rule);
    	}
        // [ 根骨 ]
    	bonus = new [] {0, 1, 2, 3, 0}[(skill_level + 8) / 10];
    	if (bonus > 0) {
    		e = LPCValueFactory.CreateArray();
    		e.AsArray.Add(LPCValueFactory.Create(6));
    		e.AsArray.Add(LPCValueFactory.Create(bonus));
    		rule = LPCValueFactory.CreateMapping();
    		rule.AsMapping.Add("prop", e);
    		rule.AsMapping.Add("level", LPCValueFactory.Create(2));
    		effectsArr.AsArray.Add(rule);
    	}
    	lv = 2 + (skill_level + 8) / 10 * 10;
    	bonus = new [] {0, 1, 1, 1, 0}[(lv + 8) / 10];
    	if (lv <= 22 && lv < nextLevel && bonus > 0) {
    		nextLevel = lv;
    		e = LPCValueFactory.CreateArray();
    		e.AsArray.Add(LPCValueFactory.Create(6));
    		e.AsArray.Add(LPCValueFactory.Create(bonus));
    		rule = LPCValueFactory.CreateMapping();
    		rule.AsMapping.Add("prop", e);
    		rule.AsMapping.Add("level", LPCValueFactory.Create(lv));
    		details.Add(lv, rule);
    	}
    	// [ 臂力 ]
    	bonus = new [] {0, 1, 2, 3, 0}[(skill_level + 7) / 10];
    	if (bonus > 0) {
    		e = LPCValueFactory.CreateArray();
    		e.AsArray.Add(LPCValueFactory.Create(8));
    		e.AsArray.Add(LPCValueFactory.Create(bonus));
    		rule = LPCValueFactory.CreateMapping();
    		rule.AsMapping.Add("prop", e);
    		rule.AsMapping.Add("level", LPCValueFactory.Create(3));
    		effectsArr.AsArray.Add(rule);
    	}
    	lv = 3 + (skill_level + 7) / 10 * 10;
    	bonus = new [] {0, 1, 1, 1, 0}[(lv + 7) / 10];
    	// Thresholds are 3, 13, 23; the next candidate past 23 is 33, which fails both the bound
    	// and the zero increase.
    	if (lv <= 28 && lv < nextLevel && bonus > 0) {
    		nextLevel = lv;
    		e = LPCValueFactory.CreateArray();
    		e.AsArray.Add(LPCValueFactory.Create(8));
    		e.AsArray.Add(LPCValueFactory.Create(bonus));
    		rule = LPCValueFactory.CreateMapping();
    		rule.AsMapping.Add("prop", e);
    		rule.AsMapping.Add("level", LPCValueFactory.Create(lv));
    		details.Add(lv, rule);
    	}
    	// [ 智力 ]
    	bonus = new [] {0, 1, 2, 3, 0}[(skill_level + 6) / 10];
    	if (bonus > 0) {
    		e = LPCValueFactory.CreateArray();
    		e.AsArray.Add(LPCValueFactory.Create(7));
    		e.AsArray.Add(LPCValueFactory.Create(bonus));
    		rule = LPCValueFactory.CreateMapping();
    		rule.AsMapping.Add("prop", e);
    		rule.AsMapping.Add("level", LPCValueFactory.Create(4));
    		effectsArr.AsArray.Add(rule);
    	}
    	lv = 4 + (skill_level + 6) / 10 * 10;
    	bonus = new [] {0, 1, 1, 1, 0}[(lv + 6) / 10];
    	if (lv <= 24 && lv < nextLevel && bonus > 0) {
    		nextLevel = lv;
    		e = LPCValueFactory.CreateArray();
    		e.AsArray.Add(LPCValueFactory.Create(7));
    		e.AsArray.Add(LPCValueFactory.Create(bonus));
    		rule = LPCValueFactory.CreateMapping();
    		rule.AsMapping.Add("prop", e);
    		rule.AsMapping.Add("level", LPCValueFactory.Create(lv));
    		details.Add(lv, rule);
    	}
    	// [ 召氣-氣血 ]
    	bonus = new [] {0, 30, 60, 90, 0}[(skill_level + 4) / 10];
    	if (bonus > 0) {
    		e = LPCValueFactory.CreateArray();
    		e.AsArray.Add(LPCValueFactory.Create(2905));
    		e.AsArray.Add(LPCValueFactory.Create(bonus));
    		rule = LPCValueFactory.CreateMapping();
    		rule.AsMapping.Add("prop", e);
    		rule.AsMapping.Add("level", LPCValueFactory.Create(6));
    		effectsArr.AsArray.Add(rule);
    	}
    	lv = 6 + (skill_level + 4) / 10 * 10;
    	// Each tier adds 30, so these previews carry 30.
    	bonus = new [] {0, 30, 30, 30, 0}[(lv + 4) / 10];
    	if (lv <= 26 && lv < nextLevel && bonus > 0) {
    		nextLevel = lv;
    		e = LPCValueFactory.CreateArray();
    		e.AsArray.Add(LPCValueFactory.Create(2905));
    		e.AsArray.Add(LPCValueFactory.Create(bonus));
    		rule = LPCValueFactory.CreateMapping();
    		rule.AsMapping.Add("prop", e);
    		rule.AsMapping.Add("level", LPCValueFactory.Create(lv));
    		details.Add(lv, rule);
    	}
    	// [ 召氣-氣力 ]
    	bonus = new [] {0, 30, 60, 90, 0}[(skill_level + 3) / 10];
    	if (bonus > 0) {
    		e = LPCValueFactory.CreateArray();
    		e.AsArray.Add(LPCValueFactory.Create(2907));
    		e.AsArray.Add(LPCValueFactory.Create(bonus));
    		rule = LPCValueFactory.CreateMapping();
    		rule.AsMapping.Add("prop", e);
    		rule.AsMapping.Add("level", LPCValueFactory.Create(7));
    		effectsArr.AsArray.Add(rule);
    	}
    	lv = 7 + (skill_level + 3) / 10 * 10;
    	bonus = new [] {0, 30, 30, 30, 0}[(lv + 3) / 10];
    	if (lv <= 27 && lv < nextLevel && bonus > 0) {
    		nextLevel = lv;
    		e = LPCValueFactory.CreateArray();
    		e.AsArray.Add(LPCValueFactory.Create(2907));
    		e.AsArray.Add(LPCValueFactory.Create(bonus));
    		rule = LPCValueFactory.CreateMapping();
    		rule.AsMapping.Add("prop", e);
    		rule.AsMapping.Add("level", LPCValueFactory.Create(lv));
    		details.Add(lv, rule);
    	}
    	// [ 召氣-內力 ]
    	bonus = new [] {0, 30, 60, 90, 0}[(skill_level + 2) / 10];
    	if (bonus > 0) {
    		e = LPCValueFactory.CreateArray();
    		e.AsArray.Add(LPCValueFactory.Create(2908));
    		e.AsArray.Add(LPCValueFactory.Create(bonus));
    		rule = LPCValueFactory.CreateMapping();
    		rule.AsMapping.Add("prop", e);
    		rule.AsMapping.Add("level", LPCValueFactory.Create(8));
    		effectsArr.AsArray.Add(rule);
    	}
    	lv = 8 + (skill_level + 2) / 10 * 10;
    	bonus = new [] {0, 30, 30, 30, 0}[(lv + 2) / 10];
    	if (lv <= 28 && lv < nextLevel && bonus > 0) {
    		nextLevel = lv;
    		e = LPCValueFactory.CreateArray();
    		e.AsArray.Add(LPCValueFactory.Create(2908));
    		e.AsArray.Add(LPCValueFactory.Create(bonus));
    		rule = LPCValueFactory.CreateMapping();
    		rule.AsMapping.Add("prop", e);
    		rule.AsMapping.Add("level", LPCValueFactory.Create(lv));
    		details.Add(lv, rule);
    	}
    	// [ 召氣-精力 ]
    	bonus = new [] {0, 30, 60, 90, 0}[(skill_level + 1) / 10];
    	if (bonus > 0) {
    		e = LPCValueFactory.CreateArray();
    		e.AsArray.Add(LPCValueFactory.Create(2909));
    		e.AsArray.Add(LPCValueFactory.Create(bonus));
    		rule = LPCValueFactory.CreateMapping();
    		rule.AsMapping.Add("prop", e);
    		rule.AsMapping.Add("level", LPCValueFactory.Create(9));
    		effectsArr.AsArray.Add(rule);
    	}
    	lv = 9 + (skill_level + 1) / 10 * 10;
    	bonus = new [] {0, 30, 30, 30, 0}[(lv + 1) / 10];
    	if (lv <= 29 && lv < nextLevel && bonus > 0) {
    		nextLevel = lv;
    		e = LPCValueFactory.CreateArray();
    		e.AsArray.Add(LPCValueFactory.Create(2909));
    		e.AsArray.Add(LPCValueFactory.Create(bonus));
    		rule = LPCValueFactory.CreateMapping();
    		rule.AsMapping.Add("prop", e);
    		rule.AsMapping.Add("level", LPCValueFactory.Create(lv));
    		details.Add(lv, rule);
    	}
    	// [ 氣血回復-氣血 ]
    	bonus = new [] {0, 1, 1, 2, 2, 3, 4}[skill_level / 5];
    	if (bonus > 0) {
    		e = LPCValueFactory.CreateArray();
    		e.AsArray.Add(LPCValueFactory.Create(4694));
    		e.AsArray.Add(LPCValueFactory.Create(bonus));
    		rule = LPCValueFactory.CreateMapping();
    		rule.AsMapping.Add("prop", e);
    		rule.AsMapping.Add("level", LPCValueFactory.Create(5));
    		effectsArr.AsArray.Add(rule);
    	}
    	// Next level where the amount rises: 5, then 15, 25, 30; 40 marks that none remains and
    	// fails the check below.
    	lv = new [] {5, 15, 15, 25, 25, 30, 40}[skill_level / 5];
    	if (lv <= 30) {
    		e = LPCValueFactory.CreateArray();
    		e.AsArray.Add(LPCValueFactory.Create(4694));
    		// Every step in the table above raises the amount by 1, so the preview amount is fixed
    		// at 1 instead of read from a table.
    		e.AsArray.Add(LPCValueFactory.Create(1));
    		rule = LPCValueFactory.CreateMapping();
    		rule.AsMapping.Add("prop", e);
    		rule.AsMapping.Add("level", LPCValueFactory.Create(lv));
    		// Like 技氣 and 戾氣 in the first method, the recovery groups are always previewed,
    		// outside the nextLevel competition.
    		desc.Add(lv);
    		details.Add(lv, rule);
    	}
    	// [ 氣血回復-氣力 ]
    	bonus = new [] {0, 1, 2, 2}[skill_level / 10];
    	if (bonus > 0) {
    		e = LPCValueFactory.CreateArray();
    		e.AsArray.Add(LPCValueFactory.Create(4692));
    		e.AsArray.Add(LPCValueFactory.Create(bonus));
    		rule = LPCValueFactory.CreateMapping();
    		rule.AsMapping.Add("prop", e);
    		rule.AsMapping.Add("level", LPCValueFactory.Create(10));
    		effectsArr.AsArray.Add(rule);
    	}
    	lv = new [] {10, 20, 30, 40}[skill_level / 10];
    	// 10 and 20 are the only thresholds; 30 and 40 mean none remains.
    	if (lv <= 20) {
    		e = LPCValueFactory.CreateArray();
    		e.AsArray.Add(LPCValueFactory.Create(4692));
    		e.AsArray.Add(LPCValueFactory.Create(1));
    		rule = LPCValueFactory.CreateMapping();
    		rule.AsMapping.Add("prop", e);
    		rule.AsMapping.Add("level", LPCValueFactory.Create(lv));
    		desc.Add(lv);
    		details.Add(lv, rule);
    	}
		
    	// For skill_level 0 every amount is 0, nextLevel is 1 and the recovery previews are 5 and
    	// 10, so the result holds no current rules and previews at levels 1, 5, 10.
    	if (nextLevel != int.MaxValue)
    		desc.Add(nextLevel);
    	desc.Sort();
		
    	for (int i = 0; i < desc.Count; i++)
    		effectsArr.AsArray.Add(details[desc[i]]);
		
    	return effectsArr;
    }
}
