public partial class ScriptM {
    /// <summary>
    /// Returns an int upgrade cost, boxed as object, chosen by slot position and target level; pro
    /// is not read. Three positions use the higher main table and every other position uses the
    /// lower one. Within each table the level picks a band, and a level that is a multiple of 5
    /// uses that band's milestone formula. A level outside every band, such as 0, a negative value
    /// or anything above 90, falls through and returns 0.
    /// </summary>
    private static object CALC_TOTEM_UPGRADE_MONEY_COST (Logic.Property pro, string pos, int level) {
        int cost = 0;
        // Only these three exact position strings count as main slots; any other string, including
        // null, takes the lower table below.
        bool mainTotem = pos == "0-0-0" || pos == "0-0-2" || pos == "0-0-3";
        if (mainTotem) {
            // In this band Pow(Pow(2, n), 2) is 4 to the power n, and n comes from integer
            // division of the level by 5, so cost grows fourfold every five levels.
            if (level >= 1 && level <= 20) {
                if (level % 5 == 0) {
                    // Milestone levels 5, 10, 15 and 20 give n of 0 to 3: level 5 costs 5000,
                    // level 10 costs 20000 and level 20 costs 5000 × 64 = 320000.
                    cost = (int)(5000d * System.Math.Pow(System.Math.Pow(2d, (double)(level / 5 - 1)), 2d));
                } else {
                    // Other levels use n = level / 5: level 3 costs 1000, level 7 costs 4000 and
                    // level 19 costs 1000 × 64 = 64000.
                    cost = (int)(1000d * System.Math.Pow(System.Math.Pow(2d, (double)(level / 5)), 2d));
                }
            } else if (level >= 21 && level <= 60) {
                if (level % 5 == 0) {
                    // Each level / N term is integer division, so it stays 0 below N and adds its
                    // weight once the level reaches N; level / 30 reaches 2 at 60. Level 25 costs
                    // 6 × 100000 = 600000, level 30 costs 800000, and level 60 sums
                    // 6+4+2+5+5+10+15+13 = 60, for 6000000.
                    cost = (6 + level / 30 * 2 + level / 35 * 2 + level / 40 * 5 + level / 45 * 5 + level / 50 * 10 + level / 55 * 15 + level / 60 * 13) * 100000;
                } else {
                    // Same stepped sum on a 10000 base, where level / 25 becomes 2 from level 50:
                    // level 21 costs 12 × 10000 = 120000 and level 26 costs 24 × 10000 = 240000.
                    cost = (12 + level / 25 * 12 + level / 30 * 12 + level / 35 * 12 + level / 40 * 32 + level / 45 * 40 + level / 50 * 28 + level / 55 * 80) * 10000;
                }
            } else if (level >= 61 && level <= 90) {
                if (level % 5 == 0) {
                    // Here every quotient is 0 or 1, so each term is a flat step added once the
                    // level reaches its divisor: level 65 costs 15000000 and level 90 sums
                    // 15+1+4+10+6+12 = 48, for 48000000, far below the int limit.
                    cost = (15 + level / 70 + level / 75 * 4 + level / 80 * 10 + level / 85 * 6 + level / 90 * 12) * 1000000;
                } else {
                    // Level 61 costs 3 × 1000000, and level 89 sums 3+2+1+3+3+6 = 18, for
                    // 18000000.
                    cost = (3 + level / 65 * 2 + level / 70 + level / 75 * 3 + level / 80 * 3 + level / 85 * 6) * 1000000;
                }
            }
        } else if (level >= 1 && level <= 15) {
            if (level % 5 == 0) {
                // Level 5 costs 4500, and level 15 costs 4500 × 16 = 72000.
                cost = (int)(4500d * System.Math.Pow(System.Math.Pow(2d, (double)(level / 5 - 1)), 2d));
            } else {
                // Level 4 costs 750, and level 14 costs 750 × 16 = 12000.
                cost = (int)(750d * System.Math.Pow(System.Math.Pow(2d, (double)(level / 5)), 2d));
            }
        } else if (level >= 16 && level <= 60) {
            if (level % 5 == 0) {
                // Level 20 costs 3 × 100000 = 300000, and level 25 costs 4 × 100000 = 400000
                // because level / 25 turns on.
                cost = (3 + level / 25 + level / 30 * 2 + level / 35 * 3 + level / 40 * 3 + level / 45 * 3 + level / 50 * 4 + level / 55 * 10 + level / 60 * 13) * 100000;
            } else {
                // Level 16 costs 60000; level 21 adds level / 20 × 4 for 10 × 10000 = 100000;
                // level / 20 reaches 2 at 40 and 3 at 60.
                cost = (6 + level / 20 * 4 + level / 25 * 10 + level / 30 * 10 + level / 35 * 10 + level / 40 * 16 + level / 45 * 20 + level / 50 * 10 + level / 55 * 50) * 10000;
            }
        } else if (level >= 61 && level <= 90) {
            if (level % 5 == 0) {
                // Level 65 costs 10 × 1000000 = 10000000.
                cost = (10 + level / 70 * 2 + level / 75 * 3 + level / 80 * 5 + level / 85 * 4 + level / 90 * 8) * 1000000;
            } else {
                // Level 61 costs 2 × 1000000 = 2000000.
                cost = (2 + level / 65 + level / 70 + level / 75 * 2 + level / 80 * 2 + level / 85 * 4) * 1000000;
            }
        }
        // cost is still 0 when no band matched.
        return cost;
    }
    /// <summary>
    /// Builds an array of seven mappings, each pairing a "percent" threshold with a localized
    /// "content" text. The thresholds climb 10, 25, 40, 55, 70, 85, 99 in insertion order.
    /// </summary>
    private static object CALC_UNDEAD_TALENT_DESC () {
        Logic.LPC.LPCValue ret = Logic.LPC.LPCValueFactory.CreateArray();
        int percent = 10;
        string desc = L.CALC_UNDEAD_TALENT_DESC_1;
        // Every step reuses the percent, desc and sub locals, but sub gets a new mapping before
        // its keys are added, so entries already in ret keep their own values.
        Logic.LPC.LPCValue sub = Logic.LPC.LPCValueFactory.CreateMapping();
        sub.AsMapping.Add("percent", Logic.LPC.LPCValueFactory.Create(percent));
        sub.AsMapping.Add("content", Logic.LPC.LPCValueFactory.Create(desc));
        ret.AsArray.Add(sub);
        percent = 25;
        // string.Format is called with no arguments, so the text goes through Format's brace
        // parsing: a doubled brace becomes one, while the odd-numbered entries are taken as they
        // stand.
        desc = string.Format(L.CALC_UNDEAD_TALENT_DESC_2);
        sub = Logic.LPC.LPCValueFactory.CreateMapping();
        sub.AsMapping.Add("percent", Logic.LPC.LPCValueFactory.Create(percent));
        sub.AsMapping.Add("content", Logic.LPC.LPCValueFactory.Create(desc));
        ret.AsArray.Add(sub);
        percent = 40;
        desc = L.CALC_UNDEAD_TALENT_DESC_3;
        sub = Logic.LPC.LPCValueFactory.CreateMapping();
        sub.AsMapping.Add("percent", Logic.LPC.LPCValueFactory.Create(percent));
        sub.AsMapping.Add("content", Logic.LPC.LPCValueFactory.Create(desc));
        ret.AsArray.Add(sub);
        percent = 55;
        desc = string.Format(L.CALC_UNDEAD_TALENT_DESC_4);
        sub = Logic.LPC.LPCValueFactory.CreateMapping();
        sub.AsMapping.Add("percent", Logic.LPC.LPCValueFactory.Create(percent));
        sub.AsMapping.Add("content", Logic.LPC.LPCValueFactory.Create(desc));
        ret.AsArray.Add(sub);
        percent = 70;
        desc = L.CALC_UNDEAD_TALENT_DESC_5;
        sub = Logic.LPC.LPCValueFactory.CreateMapping();
        sub.AsMapping.Add("percent", Logic.LPC.LPCValueFactory.Create(percent));
        sub.AsMapping.Add("content", Logic.LPC.LPCValueFactory.Create(desc));
        ret.AsArray.Add(sub);
        percent = 85;
        desc = string.Format(L.CALC_UNDEAD_TALENT_DESC_6);
        sub = Logic.LPC.LPCValueFactory.CreateMapping();
        sub.AsMapping.Add("percent", Logic.LPC.LPCValueFactory.Create(percent));
        sub.AsMapping.Add("content", Logic.LPC.LPCValueFactory.Create(desc));
        ret.AsArray.Add(sub);
        percent = 99;
        desc = L.CALC_UNDEAD_TALENT_DESC_7;
        sub = Logic.LPC.LPCValueFactory.CreateMapping();
        sub.AsMapping.Add("percent", Logic.LPC.LPCValueFactory.Create(percent));
        sub.AsMapping.Add("content", Logic.LPC.LPCValueFactory.Create(desc));
        ret.AsArray.Add(sub);
        return ret;
    }
    /// <summary>
    /// Builds the milestone list for this skill as mappings of "level" and a "prop" array. The
    /// leading prop numbers are fixed; the second value is scaled by skill_level, or is the string
    /// "?" when the skill has not reached that milestone. Entries 1, 6, 11 and 15 are always
    /// present, but the level-10 entry moves or disappears depending on skill_level.
    /// </summary>
    private static object CALC_TROLLS_PROP (int skill_level) {
        // Holds the level-10 entry when it is not added in place, so it can be appended after the
        // level-11 entry.
        Logic.LPC.LPCValue pro_25History = null;
        Logic.LPC.LPCValue ret = Logic.LPC.LPCValueFactory.CreateArray();
        Logic.LPC.LPCArray retArr = ret.AsArray;
        // ["level": 1, "prop": ({25, 30 * skill_level}), ]
        Logic.LPC.LPCValue prop = Logic.LPC.LPCValueFactory.CreateArray();
        Logic.LPC.LPCValue sub = Logic.LPC.LPCValueFactory.CreateMapping();
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(25));
        // Example: skill_level 7 gives {25, 210} here and {2767, 60 × 2 = 120} for level 6;
        // skill_level 0 gives {25, "?"}.
        if (skill_level > 0) {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(30 * skill_level));
        } else {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }
        sub.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(1));
        sub.AsMapping.Add("prop", prop);
        retArr.Add(sub);
        // ["level": 6, "prop": ({2767, 60 * (skill_level - 5)}), ]
        prop = Logic.LPC.LPCValueFactory.CreateArray();
        sub = Logic.LPC.LPCValueFactory.CreateMapping();
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2767));
        if (skill_level > 5) {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(60 * (skill_level - 5)));
        } else {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }
        sub.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(6));
        sub.AsMapping.Add("prop", prop);
        retArr.Add(sub);
        // ["level": 10, "prop": ({4693, 200, 22014, 1, 1}), ]
        prop = Logic.LPC.LPCValueFactory.CreateArray();
        sub = Logic.LPC.LPCValueFactory.CreateMapping();
        // This five-number prop has no skill-dependent value; it and the level-15 entry differ
        // only in their last element, 1 versus 2.
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693));
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200));
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22014));
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
        sub.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(10));
        sub.AsMapping.Add("prop", prop);
        // When skill_level is 10 or less, the level-10 entry is added in level order; otherwise it
        // is held in pro_25History.
        if (skill_level <= 10) {
            retArr.Add(sub);
        } else {
            pro_25History = sub;
        }
        if (skill_level < 11 && pro_25History != null) {
            retArr.Add(pro_25History);
            pro_25History = null;
        }
        // ["level": 11, "prop": ({520, 15 * (skill_level - 10)}), ]
        prop = Logic.LPC.LPCValueFactory.CreateArray();
        sub = Logic.LPC.LPCValueFactory.CreateMapping();
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(520));
        // Example: skill_level 13 gives {520, 15 × 3 = 45}; any skill_level of 10 or less shows
        // "?".
        if (skill_level > 10) {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(15 * (skill_level - 10)));
        } else {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }
        sub.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(11));
        sub.AsMapping.Add("prop", prop);
        retArr.Add(sub);
        // A held level-10 entry is appended after level 11 only for skill_level 11 to 14, giving
        // the order 1, 6, 11, 10, 15; from 15 upward it is never added, so the list is 1, 6, 11,
        // 15.
        if (skill_level < 15 && pro_25History != null) {
            retArr.Add(pro_25History);
            pro_25History = null;
        }
        // ["level": 15, "prop": ({4693, 200, 22014, 1, 2}), ]
        prop = Logic.LPC.LPCValueFactory.CreateArray();
        sub = Logic.LPC.LPCValueFactory.CreateMapping();
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693));
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200));
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22014));
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2));
        sub.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(15));
        sub.AsMapping.Add("prop", prop);
        // The level-15 entry is added unconditionally and is the last element returned.
        retArr.Add(sub);
        return ret;
    }
    /// <summary>
    /// Builds the milestone list for this skill in the same "level"/"prop" shape, with scaled
    /// second values or "?" for unreached milestones. The fixed entries at 10, 15 and 20 are staged
    /// in pro25History; each is added in place while skill_level is below the next level. Otherwise
    /// it is appended after the following scaled entry, or dropped when the next staged entry
    /// overwrites it.
    /// </summary>
    private static object CALC_TWILIGHT_ASSASSIN_PROP (int skill_level) {
        Logic.LPC.LPCValue pro25History = null;
        Logic.LPC.LPCValue ret = Logic.LPC.LPCValueFactory.CreateArray();
        Logic.LPC.LPCArray retArr = ret.AsArray;
        // ["level": 1, "prop": ({25, 30 * skill_level}), ]
        Logic.LPC.LPCValue prop = Logic.LPC.LPCValueFactory.CreateArray();
        Logic.LPC.LPCValue sub = Logic.LPC.LPCValueFactory.CreateMapping();
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(25));
        if (skill_level > 0) {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(30 * skill_level));
        } else {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }
        sub.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(1));
        sub.AsMapping.Add("prop", prop);
        retArr.Add(sub);
        // ["level": 6, "prop": ({520, 20 * (skill_level - 5)}), ]
        prop = Logic.LPC.LPCValueFactory.CreateArray();
        sub = Logic.LPC.LPCValueFactory.CreateMapping();
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(520));
        if (skill_level > 5) {
            // Example: skill_level 12 gives {520, 20 × 7 = 140}.
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(20 * (skill_level - 5)));
        } else {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }
        sub.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(6));
        sub.AsMapping.Add("prop", prop);
        retArr.Add(sub);
        // ["level": 10, "prop": ({4693, 200, 22070, 1, 1}), ]
        prop = Logic.LPC.LPCValueFactory.CreateArray();
        sub = Logic.LPC.LPCValueFactory.CreateMapping();
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693));
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200));
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22070));
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
        sub.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(10));
        sub.AsMapping.Add("prop", prop);
        // Staging then immediately testing skill_level < 11 means that for skill_level 10 or less
        // the level-10 entry keeps its place in level order.
        pro25History = sub;
        if (skill_level < 11 && pro25History != null) {
            retArr.Add(pro25History);
            pro25History = null;
        }
        // ["level": 11, "prop": ({13, 30 * (skill_level - 10)}), ]
        prop = Logic.LPC.LPCValueFactory.CreateArray();
        sub = Logic.LPC.LPCValueFactory.CreateMapping();
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(13));
        if (skill_level > 10) {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(30 * (skill_level - 10)));
        } else {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }
        sub.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(11));
        sub.AsMapping.Add("prop", prop);
        retArr.Add(sub);
        // For skill_level 11 to 14 the held level-10 entry follows level 11; for 15 and above it
        // is still held and is lost at the next assignment.
        if (skill_level < 15 && pro25History != null) {
            retArr.Add(pro25History);
            pro25History = null;
        }
        // ["level": 15, "prop": ({4693, 200, 22070, 1, 2}), ]
        prop = Logic.LPC.LPCValueFactory.CreateArray();
        sub = Logic.LPC.LPCValueFactory.CreateMapping();
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693));
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200));
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22070));
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2));
        sub.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(15));
        sub.AsMapping.Add("prop", prop);
        // This assignment replaces any still-held level-10 entry, which is how that entry is
        // dropped for skill_level 15 or more.
        pro25History = sub;
        if (skill_level < 16 && pro25History != null) {
            retArr.Add(pro25History);
            pro25History = null;
        }
        // ["level": 16, "prop": ({495, 60 * (skill_level - 15)}), ]
        prop = Logic.LPC.LPCValueFactory.CreateArray();
        sub = Logic.LPC.LPCValueFactory.CreateMapping();
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(495));
        if (skill_level > 15) {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(60 * (skill_level - 15)));
        } else {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }
        sub.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(16));
        sub.AsMapping.Add("prop", prop);
        retArr.Add(sub);
        // Example: skill_level 17 yields 1, 6, 11, 16, 15, 20, 21, 25, with level 16 showing {495,
        // 60 × 2 = 120}.
        if (skill_level < 20 && pro25History != null) {
            retArr.Add(pro25History);
            pro25History = null;
        }
        // ["level": 20, "prop": ({4693, 200, 22070, 1, 3}), ]
        prop = Logic.LPC.LPCValueFactory.CreateArray();
        sub = Logic.LPC.LPCValueFactory.CreateMapping();
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693));
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200));
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22070));
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(3));
        sub.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(20));
        sub.AsMapping.Add("prop", prop);
        // Overwrites a held level-15 entry in the same way, so at skill_level 20 or more level 15
        // is left out.
        pro25History = sub;
        if (skill_level < 21 && pro25History != null) {
            retArr.Add(pro25History);
            pro25History = null;
        }
        // ["level": 21, "prop": ({2789, 20 * (skill_level - 20)}), ]
        prop = Logic.LPC.LPCValueFactory.CreateArray();
        sub = Logic.LPC.LPCValueFactory.CreateMapping();
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2789));
        if (skill_level > 20) {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(20 * (skill_level - 20)));
        } else {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }
        sub.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(21));
        sub.AsMapping.Add("prop", prop);
        retArr.Add(sub);
        // Example: skill_level 22 yields 1, 6, 11, 16, 21, 20, 25, with level 21 showing {2789,
        // 40}; at 25 or more, 10, 15 and 20 are all absent.
        if (skill_level < 25 && pro25History != null) {
            retArr.Add(pro25History);
            pro25History = null;
        }
        // ["level": 25, "prop": ({4693, 200, 22070, 1, 4}), ]
        prop = Logic.LPC.LPCValueFactory.CreateArray();
        sub = Logic.LPC.LPCValueFactory.CreateMapping();
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693));
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200));
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22070));
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4));
        sub.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(25));
        sub.AsMapping.Add("prop", prop);
        // Level 25 is added unconditionally as the final entry.
        retArr.Add(sub);
        return ret;
    }
    /// <summary>
    /// Maps a pray attempt index to a one-key mapping: indexes 0 and 1 cost "money", 2 to 4 cost
    /// "gem", and 5 uses the auto prayer gem cost. Any other value, including negative numbers,
    /// returns an empty mapping.
    /// </summary>
    private static object CALC_TOURNAMENT_PRAY_COST (int time) {
        Logic.LPC.LPCValue desc = Logic.LPC.LPCValueFactory.CreateMapping();
        if (time == 0) {
            desc.AsMapping.Add("money", Logic.LPC.LPCValueFactory.Create(COST.HAND_PRAYER_1));
        } else if (time == 1) {
            desc.AsMapping.Add("money", Logic.LPC.LPCValueFactory.Create(COST.HAND_PRAYER_2));
        } else if (time == 2) {
            desc.AsMapping.Add("gem", Logic.LPC.LPCValueFactory.Create(COST.HAND_PRAYER_3));
        } else if (time == 3) {
            desc.AsMapping.Add("gem", Logic.LPC.LPCValueFactory.Create(COST.HAND_PRAYER_4));
        } else if (time == 4) {
            desc.AsMapping.Add("gem", Logic.LPC.LPCValueFactory.Create(COST.HAND_PRAYER_5));
        } else if (time == 5) {
            desc.AsMapping.Add("gem", Logic.LPC.LPCValueFactory.Create(COST.AUTO_PRAYER));
        }
        return desc;
    }
    /// <summary>
    /// Returns five mappings of type "item", each with an icon key and a description. The first
    /// entry combines eight localized lines, and the rest each carry one string.
    /// </summary>
    private static object CALC_TOURNAMENT_DESC () {
        Logic.LPC.LPCValue ret = Logic.LPC.LPCValueFactory.CreateArray();
        string desc = string.Empty;
        // Each piece is prefixed with the same bracketed tag. Only this first piece gets a newline
        // here; the later pieces are joined with no separator added.
        desc += string.Format("{0}{1}\n", "[e4751b]", L.CALC_TOURNAMENT_DESC_1);
        desc += string.Format("{0}{1}", "[e4751b]", L.CALC_TOURNAMENT_DESC_2);
        desc += string.Format("{0}{1}", "[e4751b]", L.CALC_TOURNAMENT_DESC_3);
        desc += string.Format("{0}{1}", "[e4751b]", L.CALC_TOURNAMENT_DESC_4);
        desc += string.Format("{0}{1}", "[e4751b]", L.CALC_TOURNAMENT_DESC_5);
        desc += string.Format("{0}{1}", "[e4751b]", L.CALC_TOURNAMENT_DESC_6);
        desc += string.Format("{0}{1}", "[e4751b]", L.CALC_TOURNAMENT_DESC_7);
        desc += string.Format("{0}{1}", "[e4751b]", L.CALC_TOURNAMENT_DESC_8);
        var sub = Logic.LPC.LPCValueFactory.CreateMapping();
        sub.AsMapping.Add("type", Logic.LPC.LPCValueFactory.Create("item"));
        sub.AsMapping.Add("icon", Logic.LPC.LPCValueFactory.Create("40753"));
        sub.AsMapping.Add("desc", Logic.LPC.LPCValueFactory.Create(desc));
        ret.AsArray.Add(sub);
        // The remaining four entries use the icon keys "money", "rep", "dark_chip" and "attrib" in
        // that order, and the array keeps that insertion order.
        sub = Logic.LPC.LPCValueFactory.CreateMapping();
        sub.AsMapping.Add("type", Logic.LPC.LPCValueFactory.Create("item"));
        sub.AsMapping.Add("icon", Logic.LPC.LPCValueFactory.Create("money"));
        sub.AsMapping.Add("desc", Logic.LPC.LPCValueFactory.Create(L.CALC_TOURNAMENT_DESC_9));
        ret.AsArray.Add(sub);
        sub = Logic.LPC.LPCValueFactory.CreateMapping();
        sub.AsMapping.Add("type", Logic.LPC.LPCValueFactory.Create("item"));
        sub.AsMapping.Add("icon", Logic.LPC.LPCValueFactory.Create("rep"));
        sub.AsMapping.Add("desc", Logic.LPC.LPCValueFactory.Create(L.CALC_TOURNAMENT_DESC_10));
        ret.AsArray.Add(sub);
        sub = Logic.LPC.LPCValueFactory.CreateMapping();
        sub.AsMapping.Add("type", Logic.LPC.LPCValueFactory.Create("item"));
        sub.AsMapping.Add("icon", Logic.LPC.LPCValueFactory.Create("dark_chip"));
        sub.AsMapping.Add("desc", Logic.LPC.LPCValueFactory.Create(L.CALC_TOURNAMENT_DESC_11));
        ret.AsArray.Add(sub);
        sub = Logic.LPC.LPCValueFactory.CreateMapping();
        sub.AsMapping.Add("type", Logic.LPC.LPCValueFactory.Create("item"));
        sub.AsMapping.Add("icon", Logic.LPC.LPCValueFactory.Create("attrib"));
        sub.AsMapping.Add("desc", Logic.LPC.LPCValueFactory.Create(L.CALC_TOURNAMENT_DESC_12));
        ret.AsArray.Add(sub);
        return ret;
    }
    /// <summary>
    /// Builds four reward mappings from Logic.TournamentM.tournamentData, in this order: rank, won
    /// count, chop count and the sum over finished entries. Each uses its own icon and a localized
    /// template, and g_str is passed into every template.
    /// </summary>
    private static object CALC_TOURNAMENT_REWARD () {
        Logic.LPC.LPCValue ret = Logic.LPC.LPCValueFactory.CreateArray();
        // 领取指导
        string g_str = string.Empty;
        // g_str stays empty unless a reward can be claimed now, so every template below gets
        // either the tagged hint text or an empty string.
        if (Logic.TournamentM.CanGetReward()) {
            g_str = "[8e8e8e]" + L.CALC_TOURNAMENT_REWARD_1;
        }
        // 擂台赛名次奖励
        int ranking = Logic.TournamentM.tournamentData.AsMapping["ranking"].AsInt;
        Logic.LPC.LPCValue sub = Logic.LPC.LPCValueFactory.CreateMapping();
        // Ranks 1 to 6 index the three bonus tables at ranking - 1, so positions 0 to 5 must exist
        // in each table; rank 3, for example, reads position 2.
        if (ranking >= 1 && ranking <= 6) {
            sub.AsMapping.Add("type", Logic.LPC.LPCValueFactory.Create("item"));
            sub.AsMapping.Add("icon", Logic.LPC.LPCValueFactory.Create("tournament_1"));
            sub.AsMapping.Add("desc", Logic.LPC.LPCValueFactory.Create(string.Format(L.CALC_TOURNAMENT_REWARD_2, 
                ranking, 
                g_str, 
                Tournament_Rank_Money_Bonus[ranking - 1],
                Tournament_Rank_Heraldry_Bonus[ranking - 1],
                Tournament_enchant_Bouns[ranking - 1])));
        } else if (ranking >= 7 && ranking <= 10) {
            // Ranks 7 to 10 use a template that gets only the rank and g_str, with no bonus
            // figures.
            sub.AsMapping.Add("type", Logic.LPC.LPCValueFactory.Create("item"));
            sub.AsMapping.Add("icon", Logic.LPC.LPCValueFactory.Create("tournament_1"));
            sub.AsMapping.Add("desc", Logic.LPC.LPCValueFactory.Create(string.Format(L.CALC_TOURNAMENT_REWARD_3, 
                ranking,
                g_str)));
        } else {
            // Every other rank, including 0, negative values and anything above 10, takes this
            // fallback template.
            sub.AsMapping.Add("type", Logic.LPC.LPCValueFactory.Create("item"));
            sub.AsMapping.Add("icon", Logic.LPC.LPCValueFactory.Create("tournament_1"));
            sub.AsMapping.Add("desc", Logic.LPC.LPCValueFactory.Create(string.Format(L.CALC_TOURNAMENT_REWARD_4, 
                ranking,
                g_str)));
        }
        ret.AsArray.Add(sub);
        // 擂主次数奖励
        int won_count = Logic.TournamentM.tournamentData.AsMapping["won_count"].AsInt;
        sub = Logic.LPC.LPCValueFactory.CreateMapping();
        sub.AsMapping.Add("type", Logic.LPC.LPCValueFactory.Create("item"));
        sub.AsMapping.Add("icon", Logic.LPC.LPCValueFactory.Create("tournament_2"));
        // The two figures scale linearly with wins: 3 wins give 30000 and 15.
        sub.AsMapping.Add("desc", Logic.LPC.LPCValueFactory.Create(string.Format(L.CALC_TOURNAMENT_REWARD_5,
            won_count,
            g_str,
            won_count * 10000,
            won_count * 5)));
        ret.AsArray.Add(sub);
        // 坚持不懈奖励
        int chop_count = Logic.TournamentM.tournamentData.AsMapping["chop_count"].AsInt;
        // The chop tiers are 25 exactly, 20–24, 15–19, 10–14 and 5–9. Anything else, including
        // values below 5 or above 25, goes to the last template. Every tier passes chop_count ×
        // 15000 and chop_count × 10, so 12 gives 180000 and 120.
        if (chop_count == 25) {
            sub = Logic.LPC.LPCValueFactory.CreateMapping();
            sub.AsMapping.Add("type", Logic.LPC.LPCValueFactory.Create("item"));
            sub.AsMapping.Add("icon", Logic.LPC.LPCValueFactory.Create("tournament_3"));
            sub.AsMapping.Add("desc", Logic.LPC.LPCValueFactory.Create(string.Format(L.CALC_TOURNAMENT_REWARD_6,
                chop_count,
                g_str,
                chop_count * 15000,
                chop_count * 10)));
        } else if (chop_count >= 20 && chop_count < 25) {
            sub = Logic.LPC.LPCValueFactory.CreateMapping();
            sub.AsMapping.Add("type", Logic.LPC.LPCValueFactory.Create("item"));
            sub.AsMapping.Add("icon", Logic.LPC.LPCValueFactory.Create("tournament_3"));
            sub.AsMapping.Add("desc", Logic.LPC.LPCValueFactory.Create(string.Format(L.CALC_TOURNAMENT_REWARD_7,
                chop_count,
                g_str,
                chop_count * 15000,
                chop_count * 10)));
        } else if (chop_count >= 15 && chop_count < 20) {
            sub = Logic.LPC.LPCValueFactory.CreateMapping();
            sub.AsMapping.Add("type", Logic.LPC.LPCValueFactory.Create("item"));
            sub.AsMapping.Add("icon", Logic.LPC.LPCValueFactory.Create("tournament_3"));
            sub.AsMapping.Add("desc", Logic.LPC.LPCValueFactory.Create(string.Format(L.CALC_TOURNAMENT_REWARD_8,
                chop_count,
                g_str,
                chop_count * 15000,
                chop_count * 10)));
        } else if (chop_count >= 10 && chop_count < 15) {
            sub = Logic.LPC.LPCValueFactory.CreateMapping();
            sub.AsMapping.Add("type", Logic.LPC.LPCValueFactory.Create("item"));
            sub.AsMapping.Add("icon", Logic.LPC.LPCValueFactory.Create("tournament_3"));
            sub.AsMapping.Add("desc", Logic.LPC.LPCValueFactory.Create(string.Format(L.CALC_TOURNAMENT_REWARD_9,
                chop_count,
                g_str,
                chop_count * 15000,
                chop_count * 10)));
        } else if (chop_count >= 5 && chop_count < 10) {
            sub = Logic.LPC.LPCValueFactory.CreateMapping();
            sub.AsMapping.Add("type", Logic.LPC.LPCValueFactory.Create("item"));
            sub.AsMapping.Add("icon", Logic.LPC.LPCValueFactory.Create("tournament_3"));
            sub.AsMapping.Add("desc", Logic.LPC.LPCValueFactory.Create(string.Format(L.CALC_TOURNAMENT_REWARD_10,
                chop_count,
                g_str,
                chop_count * 15000,
                chop_count * 10)));
        } else {
            // This fallback template also receives the scaled figures, so a count of 30 would show
            // 450000 and 300.
            sub = Logic.LPC.LPCValueFactory.CreateMapping();
            sub.AsMapping.Add("type", Logic.LPC.LPCValueFactory.Create("item"));
            sub.AsMapping.Add("icon", Logic.LPC.LPCValueFactory.Create("tournament_3"));
            sub.AsMapping.Add("desc", Logic.LPC.LPCValueFactory.Create(string.Format(L.CALC_TOURNAMENT_REWARD_14,
                chop_count,
                g_str,
                chop_count * 15000,
                chop_count * 10)));
        }
        ret.AsArray.Add(sub);
        // 武林霸主奖励
        Logic.LPC.LPCValue finish_array = Logic.TournamentM.tournamentData.AsMapping["finish_array"];
        string str = string.Empty;
        System.Collections.Generic.List<Logic.LPC.LPCValue> f_list = new System.Collections.Generic.List<Logic.LPC.LPCValue>();
        if (finish_array.IsArray) {
            // Sorts by the index-1 count in ascending order, so the lines appended to str follow
            // increasing counts. If the value is not an array, f_list stays the empty list created
            // above.
            f_list = Logic.GameUtil.SortLPCArray(finish_array.AsArray, (Logic.LPC.LPCValue x, Logic.LPC.LPCValue y) => {
                if (x.AsArray[1].AsInt < y.AsArray[1].AsInt) {
                    return -1;
                } else if (x.AsArray[1].AsInt > y.AsArray[1].AsInt) {
                    return 1;
                } else {
                    return 0;
                }
            });
        }
        int rep = 0;
        int heraldry = 0;
        int prestige = 0;
        // 获取达擂台赛，并且胜利场数>=5的
        if (f_list.Count > 0) {
            foreach(Logic.LPC.LPCValue fp in f_list) {
                // Counts below 5 earn nothing. Counts of 24 or more add fixed totals and no line
                // to str, and the three tiers below both add a line and look up
                // Tournament_Rank_Rep_Bonus.
                if (fp.AsArray[1].AsInt < 5) {
                    continue;
                }
                // 达24即擂主
                if (fp.AsArray[1].AsInt >= 24) {
                    // 声望1000
                    rep += 1000;
                    // 紫晶碎片3
                    heraldry += 3;
                    // 史诗战纹2
                    prestige += 2;
                } else if (fp.AsArray[1].AsInt >= 20 && fp.AsArray[1].AsInt < 24) {
                    // For counts 5 to 23 the lookup index is count - 5, which runs from 0 to 18,
                    // so the rep table needs 19 positions.
                    str += string.Format(L.CALC_TOURNAMENT_REWARD_11, "[ffc75a]", fp.AsArray[1].AsInt, fp.AsArray[0].AsString);
                    // 声望 起始值6，
                    rep += Tournament_Rank_Rep_Bonus[fp.AsArray[1].AsInt - 5];
                    // 紫晶碎片3
                    heraldry += 3;
                    // 史诗战纹 2
                    prestige += 2;
                } else if (fp.AsArray[1].AsInt >= 15 && fp.AsArray[1].AsInt < 20) {
                    // Example: entries with counts 6 and 24 sum to rep = table[1] + 1000, heraldry
                    // = 1 + 3 = 4 and prestige = 0 + 2 = 2, with one line for the count of 6.
                    str += string.Format(L.CALC_TOURNAMENT_REWARD_11, "[ffc75a]", fp.AsArray[1].AsInt, fp.AsArray[0].AsString);
                    // 声望 起始值6，
                    rep += Tournament_Rank_Rep_Bonus[fp.AsArray[1].AsInt - 5];
                    // 紫晶碎片2
                    heraldry += 2;
                    // 史诗战纹 1
                    prestige += 1;
                } else if (fp.AsArray[1].AsInt >= 5 && fp.AsArray[1].AsInt < 15) {
                    // This lowest tier adds heraldry only and leaves prestige unchanged.
                    str += string.Format(L.CALC_TOURNAMENT_REWARD_11, "[ffc75a]", fp.AsArray[1].AsInt, fp.AsArray[0].AsString);
                    // 声望 起始值6，
                    rep += Tournament_Rank_Rep_Bonus[fp.AsArray[1].AsInt - 5];
                    // 紫晶碎片1
                    heraldry += 1;
                }
            }
        } else {
            // The format string is the tag joined to the localized text, with no arguments, so
            // only its brace handling applies.
            str = string.Format("[ffc75a]" + L.CALC_TOURNAMENT_REWARD_12);
        }

        sub = Logic.LPC.LPCValueFactory.CreateMapping();
        sub.AsMapping.Add("type", Logic.LPC.LPCValueFactory.Create("item"));
        sub.AsMapping.Add("icon", Logic.LPC.LPCValueFactory.Create("tournament_4"));
        // The summed totals and the collected lines are all placed in one final mapping, which is
        // the last element of the returned array.
        sub.AsMapping.Add("desc", Logic.LPC.LPCValueFactory.Create(string.Format(L.CALC_TOURNAMENT_REWARD_13,
            str,
            g_str,
            rep,
            heraldry,
            prestige)));
        ret.AsArray.Add(sub);
        return ret;
    }
}
