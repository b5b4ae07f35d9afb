/*
 * Builds LPC values (mappings and arrays made through LPCValueFactory) for game rules:
 * cost-and-tag mappings chosen by level or count bands, per-level property lists for two skills, a
 * skill upgrade requirement, and a credit reward list. Each builder returns its result typed as
 * Object, so callers must cast or unbox it. The two property builders add entries in level order
 * and hold at most one milestone entry in a pending slot, which is placed later or dropped
 * depending on skill_level. The credit reward path keeps its working data in static fields.
 * CALC_CREDIT_REWARD sets the counts and a fresh reward array, setRankInfo loads the top three
 * rank holders, and setRank1Packet reads both and appends a mapping to reward.
 */
using System;
using Logic.LPC;
using Logic;

    public partial class ScriptM
    {
        /// <summary>
        /// Picks a "cost" constant and a "tag" text by matching level against ten bands of ten
        /// levels, with 91 and above sharing the last band. For example, level 25 falls in 21–30
        /// and gets GOD_SKILL_UPGRADE_21_TO_30 with the third tag. A level of 0 or below matches no
        /// branch, so the result is an empty mapping rather than null.
        /// </summary>
        private static Object CALC_COST_FOR_SKILL_RULE_UPGRADE(int level)
        {
            // The mapping is created before the branches, so every path returns a mapping,
            // including one where no band matched.
            LPCValue dictResult = LPCValueFactory.CreateMapping();
            if (level >= 1 && level <= 10)
            {
                dictResult.AsMapping.Add("cost", LPCValueFactory.Create(COST.GOD_SKILL_UPGRADE_1_TO_10));
                dictResult.AsMapping.Add("tag", LPCValueFactory.Create(L.CALC_COST_FOR_SKILL_RULE_UPGRADE_1));
            }
            else if (level >= 11 && level <= 20)
            {
                dictResult.AsMapping.Add("cost", LPCValueFactory.Create(COST.GOD_SKILL_UPGRADE_11_TO_20));
                dictResult.AsMapping.Add("tag", LPCValueFactory.Create(L.CALC_COST_FOR_SKILL_RULE_UPGRADE_2));
            }
            else if (level >= 21 && level <= 30)
            {
                dictResult.AsMapping.Add("cost", LPCValueFactory.Create(COST.GOD_SKILL_UPGRADE_21_TO_30));
                dictResult.AsMapping.Add("tag", LPCValueFactory.Create(L.CALC_COST_FOR_SKILL_RULE_UPGRADE_3));
            }
            else if (level >= 31 && level <= 40)
            {
                dictResult.AsMapping.Add("cost", LPCValueFactory.Create(COST.GOD_SKILL_UPGRADE_31_TO_40));
                dictResult.AsMapping.Add("tag", LPCValueFactory.Create(L.CALC_COST_FOR_SKILL_RULE_UPGRADE_4));
            }
            else if (level >= 41 && level <= 50)
            {
                dictResult.AsMapping.Add("cost", LPCValueFactory.Create(COST.GOD_SKILL_UPGRADE_41_TO_50));
                dictResult.AsMapping.Add("tag", LPCValueFactory.Create(L.CALC_COST_FOR_SKILL_RULE_UPGRADE_5));
            }
            else if (level >= 51 && level <= 60)
            {
                dictResult.AsMapping.Add("cost", LPCValueFactory.Create(COST.GOD_SKILL_UPGRADE_51_TO_60));
                dictResult.AsMapping.Add("tag", LPCValueFactory.Create(L.CALC_COST_FOR_SKILL_RULE_UPGRADE_6));
            }
            else if (level >= 61 && level <= 70)
            {
                dictResult.AsMapping.Add("cost", LPCValueFactory.Create(COST.GOD_SKILL_UPGRADE_61_TO_70));
                dictResult.AsMapping.Add("tag", LPCValueFactory.Create(L.CALC_COST_FOR_SKILL_RULE_UPGRADE_7));
            }
            else if (level >= 71 && level <= 80)
            {
                dictResult.AsMapping.Add("cost", LPCValueFactory.Create(COST.GOD_SKILL_UPGRADE_71_TO_80));
                dictResult.AsMapping.Add("tag", LPCValueFactory.Create(L.CALC_COST_FOR_SKILL_RULE_UPGRADE_8));
            }
            else if (level >= 81 && level <= 90)
            {
                dictResult.AsMapping.Add("cost", LPCValueFactory.Create(COST.GOD_SKILL_UPGRADE_81_TO_90));
                dictResult.AsMapping.Add("tag", LPCValueFactory.Create(L.CALC_COST_FOR_SKILL_RULE_UPGRADE_9));
            }
            else if (level >= 91)
            {
                dictResult.AsMapping.Add("cost", LPCValueFactory.Create(COST.GOD_SKILL_UPGRADE_91_TO));
                dictResult.AsMapping.Add("tag", LPCValueFactory.Create(L.CALC_COST_FOR_SKILL_RULE_UPGRADE_10));
            }
            return dictResult;
        }

        /// <summary>
        /// Chooses a cost and tag by how many times a combat has been started, using the bands 2–5,
        /// 6–10 and 11 and up. For example, times 7 selects GOD_ROAD_COMBAT_6_TO_10 with the second
        /// tag. A value of 0 or below matches nothing and returns an empty mapping. A value of
        /// exactly 1 returns null, so callers must check for null before reading "cost".
        /// </summary>
        private static Object CALC_COST_FOR_START_GOD_COMBAT(int times)
        {
            LPCValue dictResult = LPCValueFactory.CreateMapping();
            if (times == 1)
            {
                // The empty mapping created above is replaced by null, so for this count the
                // caller gets no mapping at all, not a mapping with a zero cost.
                dictResult = null;
            }
            else if (times >= 2 && times <= 5)
            {
                dictResult.AsMapping.Add("cost", LPCValueFactory.Create(COST.GOD_ROAD_COMBAT_2_TO_5));
                dictResult.AsMapping.Add("tag", LPCValueFactory.Create(L.CALC_COST_FOR_START_GOD_COMBAT_1));
            }
            else if (times >= 6 && times <= 10)
            {
                dictResult.AsMapping.Add("cost", LPCValueFactory.Create(COST.GOD_ROAD_COMBAT_6_TO_10));
                dictResult.AsMapping.Add("tag", LPCValueFactory.Create(L.CALC_COST_FOR_START_GOD_COMBAT_2));
            }
            else if (times >= 11)
            {
                dictResult.AsMapping.Add("cost", LPCValueFactory.Create(COST.GOD_ROAD_COMBAT_11_TO));
                dictResult.AsMapping.Add("tag", LPCValueFactory.Create(L.CALC_COST_FOR_START_GOD_COMBAT_3));
            }
            return dictResult;
        }

        /// <summary>
        /// Returns an array of mappings, each holding a "level" (the level the entry belongs to)
        /// and a "prop" list. Growth entries hold a fixed first number and then a value scaled by
        /// how far skill_level is past the previous band. They show "?" until skill_level reaches
        /// the entry's level. Milestone entries at levels 10, 15, 20 and every five levels after
        /// that hold fixed five-element lists that differ only in their last number.
        /// </summary>
        private static Object CALC_COUNT_DRACULA_PROP(int skill_level)
        {
            // dictTemp is the single pending slot for a milestone entry at level N. The entry is
            // appended at once if skill_level is at most N. If skill_level is above N but below
            // the next milestone, it is appended after the next growth entry. If skill_level has
            // reached the next milestone, the slot is overwritten and the entry never appears.
            // Tracing skill_level 17 with no lineage blocks gives the levels 1, 1, 6, 11, 16, 15,
            // 20.
            LPCValue dictTemp = null;
            LPCValue lstResult = LPCValueFactory.CreateArray();
            LPCArray lstResultArray = lstResult.AsArray;

            LPCValue lstProp1 = LPCValueFactory.CreateArray();
            LPCValue dictProp1 = LPCValueFactory.CreateMapping();
            lstProp1.AsArray.Add(LPCValueFactory.Create(25));
            if (skill_level > 0)
            {
                // Grows by 30 per skill level, so skill_level 4 gives 120. Both level-1 entries
                // use this formula and differ only in their first number.
                lstProp1.AsArray.Add(LPCValueFactory.Create(skill_level * 30));
            }
            else
            {
                lstProp1.AsArray.Add(LPCValueFactory.Create("?"));
            }
            dictProp1.AsMapping.Add("level", LPCValueFactory.Create(1));
            dictProp1.AsMapping.Add("prop", lstProp1);
            lstResultArray.Add(dictProp1);

            LPCValue lstProp2 = LPCValueFactory.CreateArray();
            LPCValue dictProp2 = LPCValueFactory.CreateMapping();
            lstProp2.AsArray.Add(LPCValueFactory.Create(26));
            if (skill_level > 0)
            {
                lstProp2.AsArray.Add(LPCValueFactory.Create(skill_level * 30));
            }
            else
            {
                lstProp2.AsArray.Add(LPCValueFactory.Create("?"));
            }
            dictProp2.AsMapping.Add("level", LPCValueFactory.Create(1));
            dictProp2.AsMapping.Add("prop", lstProp2);
            lstResultArray.Add(dictProp2);

            LPCValue lstProp3 = LPCValueFactory.CreateArray();
            LPCValue dictProp3 = LPCValueFactory.CreateMapping();
            lstProp3.AsArray.Add(LPCValueFactory.Create(10));
            if (skill_level > 5)
            {
                // Counts only levels above 5, so skill_level 8 gives (8-5)*30 = 90. The guard
                // keeps zero or negative values out, and "?" is shown instead.
                lstProp3.AsArray.Add(LPCValueFactory.Create((skill_level - 5) * 30));
            }
            else
            {
                lstProp3.AsArray.Add(LPCValueFactory.Create("?"));
            }
            dictProp3.AsMapping.Add("level", LPCValueFactory.Create(6));
            dictProp3.AsMapping.Add("prop", lstProp3);
            lstResultArray.Add(dictProp3);

            LPCValue lstProp4 = LPCValueFactory.CreateArray();
            LPCValue dictProp4 = LPCValueFactory.CreateMapping();
            lstProp4.AsArray.Add(LPCValueFactory.Create(4693));
            lstProp4.AsArray.Add(LPCValueFactory.Create(200));
            lstProp4.AsArray.Add(LPCValueFactory.Create(22026));
            lstProp4.AsArray.Add(LPCValueFactory.Create(1));
            lstProp4.AsArray.Add(LPCValueFactory.Create(1));
            dictProp4.AsMapping.Add("level", LPCValueFactory.Create(10));
            dictProp4.AsMapping.Add("prop", lstProp4);
            // The level-10 milestone enters the pending slot, and the check below appends it right
            // away only when skill_level is 10 or lower.
            dictTemp = dictProp4;
            if (skill_level < 11 && dictTemp != null)
            {
                lstResultArray.Add(dictTemp);
                dictTemp = null;
            }

            LPCValue lstProp5 = LPCValueFactory.CreateArray();
            LPCValue dictProp5 = LPCValueFactory.CreateMapping();
            lstProp5.AsArray.Add(LPCValueFactory.Create(2768));
            if (skill_level > 10)
            {
                // Uses a step of 45, so skill_level 13 gives (13-10)*45 = 135.
                lstProp5.AsArray.Add(LPCValueFactory.Create((skill_level - 10) * 45));
            }
            else
            {
                lstProp5.AsArray.Add(LPCValueFactory.Create("?"));
            }
            dictProp5.AsMapping.Add("level", LPCValueFactory.Create(11));
            dictProp5.AsMapping.Add("prop", lstProp5);
            lstResultArray.Add(dictProp5);
            // With skill_level 11–14 the level-10 milestone lands after the level-11 entry. At 15
            // or above it stays pending and is overwritten by the level-15 milestone next, so it
            // is dropped.
            if (skill_level < 15 && dictTemp != null)
            {
                lstResultArray.Add(dictTemp);
                dictTemp = null;
            }

            LPCValue lstProp6 = LPCValueFactory.CreateArray();
            LPCValue dictProp6 = LPCValueFactory.CreateMapping();
            lstProp6.AsArray.Add(LPCValueFactory.Create(4693));
            lstProp6.AsArray.Add(LPCValueFactory.Create(200));
            lstProp6.AsArray.Add(LPCValueFactory.Create(22026));
            lstProp6.AsArray.Add(LPCValueFactory.Create(1));
            lstProp6.AsArray.Add(LPCValueFactory.Create(2));
            dictProp6.AsMapping.Add("level", LPCValueFactory.Create(15));
            dictProp6.AsMapping.Add("prop", lstProp6);
            // This assignment overwrites any milestone still pending, which is how milestones two
            // steps behind skill_level are left out of the result.
            dictTemp = dictProp6;
            if (skill_level < 16 && dictTemp != null)
            {
                lstResultArray.Add(dictTemp);
                dictTemp = null;
            }

            LPCValue lstProp7 = LPCValueFactory.CreateArray();
            LPCValue dictProp7 = LPCValueFactory.CreateMapping();
            lstProp7.AsArray.Add(LPCValueFactory.Create(520));
            if (skill_level > 15)
            {
                // Uses a step of 20, so skill_level 18 gives (18-15)*20 = 60.
                lstProp7.AsArray.Add(LPCValueFactory.Create((skill_level - 15) * 20));
            }
            else
            {
                lstProp7.AsArray.Add(LPCValueFactory.Create("?"));
            }
            dictProp7.AsMapping.Add("level", LPCValueFactory.Create(16));
            dictProp7.AsMapping.Add("prop", lstProp7);
            lstResultArray.Add(dictProp7);
            // With skill_level 16–19 the level-15 milestone follows the level-16 entry. At 20 or
            // above it is replaced by the level-20 milestone.
            if (skill_level < 20 && dictTemp != null)
            {
                lstResultArray.Add(dictTemp);
                dictTemp = null;
            }
            
            LPCValue lstProp8 = LPCValueFactory.CreateArray();
            LPCValue dictProp8 = LPCValueFactory.CreateMapping();
            lstProp8.AsArray.Add(LPCValueFactory.Create(4693));
            lstProp8.AsArray.Add(LPCValueFactory.Create(200));
            lstProp8.AsArray.Add(LPCValueFactory.Create(22026));
            lstProp8.AsArray.Add(LPCValueFactory.Create(1));
            lstProp8.AsArray.Add(LPCValueFactory.Create(3));
            dictProp8.AsMapping.Add("level", LPCValueFactory.Create(20));
            dictProp8.AsMapping.Add("prop", lstProp8);
            dictTemp = dictProp8;
            if (skill_level < 21 && dictTemp != null)
            {
                lstResultArray.Add(dictTemp);
                dictTemp = null;
            }

            // From here on, each pair (a growth entry at N+1 and a milestone at N+5) is built only
            // when GetLineageMaxLevel(14) reaches that pair's threshold. If a block is skipped,
            // any milestone still pending is never appended, because it is only added inside these
            // blocks.
            if (Logic.LineageM.GetLineageMaxLevel(14) >= 25)
            {
                LPCValue lstProp9 = LPCValueFactory.CreateArray();
                LPCValue dictProp9 = LPCValueFactory.CreateMapping();
                lstProp9.AsArray.Add(LPCValueFactory.Create(2795));
                if (skill_level > 20)
                {
                    // Uses a step of 30 past level 20, so skill_level 23 gives 90.
                    lstProp9.AsArray.Add(LPCValueFactory.Create((skill_level - 20) * 30));
                }
                else
                {
                    lstProp9.AsArray.Add(LPCValueFactory.Create("?"));
                }
                dictProp9.AsMapping.Add("level", LPCValueFactory.Create(21));
                dictProp9.AsMapping.Add("prop", lstProp9);
                lstResultArray.Add(dictProp9);
                // With skill_level 21–24 the level-20 milestone follows the level-21 entry.
                if (skill_level < 25 && dictTemp != null)
                {
                    lstResultArray.Add(dictTemp);
                    dictTemp = null;
                }
                
                LPCValue lstProp10 = LPCValueFactory.CreateArray();
                LPCValue dictProp10 = LPCValueFactory.CreateMapping();
                lstProp10.AsArray.Add(LPCValueFactory.Create(4693));
                lstProp10.AsArray.Add(LPCValueFactory.Create(200));
                lstProp10.AsArray.Add(LPCValueFactory.Create(22026));
                lstProp10.AsArray.Add(LPCValueFactory.Create(1));
                lstProp10.AsArray.Add(LPCValueFactory.Create(4));
                dictProp10.AsMapping.Add("level", LPCValueFactory.Create(25));
                dictProp10.AsMapping.Add("prop", lstProp10);
                dictTemp = dictProp10;
                if (skill_level < 26 && dictTemp != null)
                {
                    lstResultArray.Add(dictTemp);
                    dictTemp = null;
                }
            }

            if (Logic.LineageM.GetLineageMaxLevel(14) >= 30)
            {
                LPCValue lstProp11 = LPCValueFactory.CreateArray();
                LPCValue dictProp11 = LPCValueFactory.CreateMapping();
                lstProp11.AsArray.Add(LPCValueFactory.Create(2796));
                if (skill_level > 25)
                {
                    // Uses a step of 30 past level 25, so skill_level 28 gives 90.
                    lstProp11.AsArray.Add(LPCValueFactory.Create((skill_level - 25) * 30));
                }
                else
                {
                    lstProp11.AsArray.Add(LPCValueFactory.Create("?"));
                }
                dictProp11.AsMapping.Add("level", LPCValueFactory.Create(26));
                dictProp11.AsMapping.Add("prop", lstProp11);
                lstResultArray.Add(dictProp11);
                if (skill_level < 30 && dictTemp != null)
                {
                    lstResultArray.Add(dictTemp);
                    dictTemp = null;
                }
                
                LPCValue lstProp12 = LPCValueFactory.CreateArray();
                LPCValue dictProp12 = LPCValueFactory.CreateMapping();
                lstProp12.AsArray.Add(LPCValueFactory.Create(4693));
                lstProp12.AsArray.Add(LPCValueFactory.Create(200));
                lstProp12.AsArray.Add(LPCValueFactory.Create(22026));
                lstProp12.AsArray.Add(LPCValueFactory.Create(1));
                lstProp12.AsArray.Add(LPCValueFactory.Create(5));
                dictProp12.AsMapping.Add("level", LPCValueFactory.Create(30));
                dictProp12.AsMapping.Add("prop", lstProp12);
                dictTemp = dictProp12;
                if (skill_level < 31 && dictTemp != null)
                {
                    lstResultArray.Add(dictTemp);
                    dictTemp = null;
                }
            }

            if (Logic.LineageM.GetLineageMaxLevel(14) >= 35)
            {
                LPCValue lstProp13 = LPCValueFactory.CreateArray();
                LPCValue dictProp13 = LPCValueFactory.CreateMapping();
                lstProp13.AsArray.Add(LPCValueFactory.Create(2866));
                if (skill_level > 30)
                {
                    // Uses a step of 30 past level 30, so skill_level 33 gives 90.
                    lstProp13.AsArray.Add(LPCValueFactory.Create((skill_level - 30) * 30));
                }
                else
                {
                    lstProp13.AsArray.Add(LPCValueFactory.Create("?"));
                }
                dictProp13.AsMapping.Add("level", LPCValueFactory.Create(31));
                dictProp13.AsMapping.Add("prop", lstProp13);
                lstResultArray.Add(dictProp13);
                if (skill_level < 35 && dictTemp != null)
                {
                    lstResultArray.Add(dictTemp);
                    dictTemp = null;
                }
                
                LPCValue lstProp14 = LPCValueFactory.CreateArray();
                LPCValue dictProp14 = LPCValueFactory.CreateMapping();
                lstProp14.AsArray.Add(LPCValueFactory.Create(4693));
                lstProp14.AsArray.Add(LPCValueFactory.Create(200));
                lstProp14.AsArray.Add(LPCValueFactory.Create(22026));
                lstProp14.AsArray.Add(LPCValueFactory.Create(1));
                lstProp14.AsArray.Add(LPCValueFactory.Create(6));
                dictProp14.AsMapping.Add("level", LPCValueFactory.Create(35));
                dictProp14.AsMapping.Add("prop", lstProp14);
                dictTemp = dictProp14;
                if (skill_level < 36 && dictTemp != null)
                {
                    lstResultArray.Add(dictTemp);
                    dictTemp = null;
                }
            }

            if (Logic.LineageM.GetLineageMaxLevel(14) >= 40)
            {
                LPCValue lstProp15 = LPCValueFactory.CreateArray();
                LPCValue dictProp15 = LPCValueFactory.CreateMapping();
                lstProp15.AsArray.Add(LPCValueFactory.Create(2865));
                if (skill_level > 35)
                {
                    // Uses a step of 40 past level 35, so skill_level 38 gives 120.
                    lstProp15.AsArray.Add(LPCValueFactory.Create((skill_level - 35) * 40));
                }
                else
                {
                    lstProp15.AsArray.Add(LPCValueFactory.Create("?"));
                }
                dictProp15.AsMapping.Add("level", LPCValueFactory.Create(36));
                dictProp15.AsMapping.Add("prop", lstProp15);
                lstResultArray.Add(dictProp15);
                if (skill_level < 40 && dictTemp != null)
                {
                    lstResultArray.Add(dictTemp);
                    dictTemp = null;
                }
                
                LPCValue lstProp16 = LPCValueFactory.CreateArray();
                LPCValue dictProp16 = LPCValueFactory.CreateMapping();
                lstProp16.AsArray.Add(LPCValueFactory.Create(4693));
                lstProp16.AsArray.Add(LPCValueFactory.Create(200));
                lstProp16.AsArray.Add(LPCValueFactory.Create(22026));
                lstProp16.AsArray.Add(LPCValueFactory.Create(1));
                lstProp16.AsArray.Add(LPCValueFactory.Create(7));
                dictProp16.AsMapping.Add("level", LPCValueFactory.Create(40));
                dictProp16.AsMapping.Add("prop", lstProp16);
                dictTemp = dictProp16;
                if (skill_level < 41 && dictTemp != null)
                {
                    lstResultArray.Add(dictTemp);
                    dictTemp = null;
                }
            }

            if (Logic.LineageM.GetLineageMaxLevel(14) >= 45)
            {
                LPCValue lstProp17 = LPCValueFactory.CreateArray();
                LPCValue dictProp17 = LPCValueFactory.CreateMapping();
                lstProp17.AsArray.Add(LPCValueFactory.Create(10));
                if (skill_level > 40)
                {
                    // Uses a step of 60 past level 40, so skill_level 42 gives 120.
                    lstProp17.AsArray.Add(LPCValueFactory.Create((skill_level - 40) * 60));
                }
                else
                {
                    lstProp17.AsArray.Add(LPCValueFactory.Create("?"));
                }
                dictProp17.AsMapping.Add("level", LPCValueFactory.Create(41));
                dictProp17.AsMapping.Add("prop", lstProp17);
                lstResultArray.Add(dictProp17);
                if (skill_level < 45 && dictTemp != null)
                {
                    lstResultArray.Add(dictTemp);
                    dictTemp = null;
                }
                
                LPCValue lstProp18 = LPCValueFactory.CreateArray();
                LPCValue dictProp18 = LPCValueFactory.CreateMapping();
                lstProp18.AsArray.Add(LPCValueFactory.Create(4693));
                lstProp18.AsArray.Add(LPCValueFactory.Create(200));
                lstProp18.AsArray.Add(LPCValueFactory.Create(22026));
                lstProp18.AsArray.Add(LPCValueFactory.Create(1));
                lstProp18.AsArray.Add(LPCValueFactory.Create(8));
                dictProp18.AsMapping.Add("level", LPCValueFactory.Create(45));
                dictProp18.AsMapping.Add("prop", lstProp18);
                dictTemp = dictProp18;
                if (skill_level < 46 && dictTemp != null)
                {
                    lstResultArray.Add(dictTemp);
                    dictTemp = null;
                }
            }

            if (Logic.LineageM.GetLineageMaxLevel(14) >= 50)
            {
                LPCValue lstProp19 = LPCValueFactory.CreateArray();
                LPCValue dictProp19 = LPCValueFactory.CreateMapping();
                lstProp19.AsArray.Add(LPCValueFactory.Create(2768));
                if (skill_level > 45)
                {
                    // Uses a step of 30 past level 45, so skill_level 47 gives 60.
                    lstProp19.AsArray.Add(LPCValueFactory.Create((skill_level - 45) * 30));
                }
                else
                {
                    lstProp19.AsArray.Add(LPCValueFactory.Create("?"));
                }
                dictProp19.AsMapping.Add("level", LPCValueFactory.Create(46));
                dictProp19.AsMapping.Add("prop", lstProp19);
                lstResultArray.Add(dictProp19);
                // With skill_level 46–49 the level-45 milestone follows the level-46 entry. At 50
                // or above it is overwritten and dropped.
                if (skill_level < 50 && dictTemp != null)
                {
                    lstResultArray.Add(dictTemp);
                    dictTemp = null;
                }
                
                LPCValue lstProp20 = LPCValueFactory.CreateArray();
                LPCValue dictProp20 = LPCValueFactory.CreateMapping();
                lstProp20.AsArray.Add(LPCValueFactory.Create(4693));
                lstProp20.AsArray.Add(LPCValueFactory.Create(200));
                lstProp20.AsArray.Add(LPCValueFactory.Create(22026));
                lstProp20.AsArray.Add(LPCValueFactory.Create(1));
                lstProp20.AsArray.Add(LPCValueFactory.Create(9));
                dictProp20.AsMapping.Add("level", LPCValueFactory.Create(50));
                dictProp20.AsMapping.Add("prop", lstProp20);
                dictTemp = dictProp20;
                // Unlike the earlier milestones, the level-50 milestone is appended whatever
                // skill_level is, as long as this block runs.
                lstResultArray.Add(dictTemp);
            }
            return lstResult;
        }

        /// <summary>
        /// Builds the same kind of level-ordered list with the same pending slot, covering levels
        /// 1, 6, 10, 11 and 15. Tracing skill_level 12 gives the levels 1, 6, 11, 10, 15, and
        /// skill_level 16 gives 1, 6, 11, 15.
        /// </summary>
        private static Object CALC_CRAB_PROP(int skill_level)
        {
            LPCValue dictTemp = null;
            LPCValue lstResult = LPCValueFactory.CreateArray();
            LPCArray lstResultArray = lstResult.AsArray;

            LPCValue lstProp1 = LPCValueFactory.CreateArray();
            LPCValue dictProp1 = LPCValueFactory.CreateMapping();
            lstProp1.AsArray.Add(LPCValueFactory.Create(10));
            if (skill_level > 0)
            {
                // Grows by 30 per level, so skill_level 3 gives 90. At 0 or below the entry shows
                // "?".
                lstProp1.AsArray.Add(LPCValueFactory.Create(skill_level * 30));
            }
            else
            {
                lstProp1.AsArray.Add(LPCValueFactory.Create("?"));
            }
            dictProp1.AsMapping.Add("level", LPCValueFactory.Create(1));
            dictProp1.AsMapping.Add("prop", lstProp1);
            lstResultArray.Add(dictProp1);

            LPCValue lstProp2 = LPCValueFactory.CreateArray();
            LPCValue dictProp2 = LPCValueFactory.CreateMapping();
            lstProp2.AsArray.Add(LPCValueFactory.Create(2977));
            if (skill_level > 5)
            {
                // Uses a step of 15 past level 5, so skill_level 8 gives 45.
                lstProp2.AsArray.Add(LPCValueFactory.Create((skill_level - 5) * 15));
            }
            else
            {
                lstProp2.AsArray.Add(LPCValueFactory.Create("?"));
            }
            dictProp2.AsMapping.Add("level", LPCValueFactory.Create(6));
            dictProp2.AsMapping.Add("prop", lstProp2);
            lstResultArray.Add(dictProp2);

            LPCValue lstProp3 = LPCValueFactory.CreateArray();
            LPCValue dictProp3 = LPCValueFactory.CreateMapping();
            lstProp3.AsArray.Add(LPCValueFactory.Create(4693));
            lstProp3.AsArray.Add(LPCValueFactory.Create(200));
            lstProp3.AsArray.Add(LPCValueFactory.Create(22004));
            lstProp3.AsArray.Add(LPCValueFactory.Create(1));
            lstProp3.AsArray.Add(LPCValueFactory.Create(1));
            dictProp3.AsMapping.Add("level", LPCValueFactory.Create(10));
            dictProp3.AsMapping.Add("prop", lstProp3);
            // When skill_level is 10 or lower the milestone is added in level order. Otherwise it
            // waits in dictTemp so it can follow the level-11 entry.
            if (skill_level <= 10)
            {
                lstResultArray.Add(dictProp3);
            }
            else
            {
                dictTemp = dictProp3;
            }
            if (skill_level < 11 && dictTemp != null)
            {
                lstResultArray.Add(dictTemp);
                dictTemp = null;
            }

            LPCValue lstProp4 = LPCValueFactory.CreateArray();
            LPCValue dictProp4 = LPCValueFactory.CreateMapping();
            lstProp4.AsArray.Add(LPCValueFactory.Create(2797));
            if (skill_level > 10)
            {
                // Uses a step of 9 past level 10, so skill_level 12 gives 18.
                lstProp4.AsArray.Add(LPCValueFactory.Create((skill_level - 10) * 9));
            }
            else
            {
                lstProp4.AsArray.Add(LPCValueFactory.Create("?"));
            }
            dictProp4.AsMapping.Add("level", LPCValueFactory.Create(11));
            dictProp4.AsMapping.Add("prop", lstProp4);
            lstResultArray.Add(dictProp4);
            // With skill_level 11–14 the level-10 milestone is appended after the level-11 entry.
            // At 15 or above it stays in dictTemp and is never added.
            if (skill_level < 15 && dictTemp != null)
            {
                lstResultArray.Add(dictTemp);
                dictTemp = null;
            }

            LPCValue lstProp5 = LPCValueFactory.CreateArray();
            LPCValue dictProp5 = LPCValueFactory.CreateMapping();
            lstProp5.AsArray.Add(LPCValueFactory.Create(4693));
            lstProp5.AsArray.Add(LPCValueFactory.Create(200));
            lstProp5.AsArray.Add(LPCValueFactory.Create(22004));
            lstProp5.AsArray.Add(LPCValueFactory.Create(1));
            lstProp5.AsArray.Add(LPCValueFactory.Create(2));
            dictProp5.AsMapping.Add("level", LPCValueFactory.Create(15));
            dictProp5.AsMapping.Add("prop", lstProp5);
            // The level-15 milestone is appended for every skill_level and always comes last.
            lstResultArray.Add(dictProp5);

            return lstResult;
        }

        /// <summary>
        /// Returns a boxed int, not an LPCValue like the other builders, so callers must unbox it.
        /// For example, skill_level 7 gives 70.
        /// </summary>
        private static Object CALC_CRAB_UPGRADE_REQUEST(int skill_level, int rarity)
        {
            return skill_level * 10;
        }

        /// <summary>
        /// Rebuilds the reward list by refreshing the static working fields, then calling the
        /// packet builders that read them. The order matters: the counts and the reward array must
        /// be set first, and setRankInfo must run before setRank1Packet.
        /// </summary>
        private static Object CALC_CREDIT_REWARD()
        {
            // A new array is made on each call, so entries from an earlier call are not carried
            // over. setRank1Packet appends to this array, so it must exist before the packet
            // calls.
            reward = LPCValueFactory.CreateArray();
            myCredit = Logic.ActivityM.GetCredit();
            // "user_shop_point_bonus" is read as a mapping with integer keys 1–6. A missing key, a
            // missing value or a value that is not a mapping gives a count of 0. setRank1Packet
            // uses cnt1 for its name color and its "cnt".
            LPCValue dictCnt = ME.user.Query("user_shop_point_bonus");
            if (dictCnt != null && dictCnt.IsMapping)
            {
                cnt1 = dictCnt.AsMapping.ContainsKey(1) ? dictCnt.AsMapping[1].AsInt : 0;
                cnt2 = dictCnt.AsMapping.ContainsKey(2) ? dictCnt.AsMapping[2].AsInt : 0;
                cnt3 = dictCnt.AsMapping.ContainsKey(3) ? dictCnt.AsMapping[3].AsInt : 0;
                cnt4 = dictCnt.AsMapping.ContainsKey(4) ? dictCnt.AsMapping[4].AsInt : 0;
                cnt5 = dictCnt.AsMapping.ContainsKey(5) ? dictCnt.AsMapping[5].AsInt : 0;
                cnt6 = dictCnt.AsMapping.ContainsKey(6) ? dictCnt.AsMapping[6].AsInt : 0;
            }
            else
            {
                cnt1 = 0;
                cnt2 = 0;
                cnt3 = 0;
                cnt4 = 0;
                cnt5 = 0;
                cnt6 = 0;
            }

            // setRankInfo sets firstName and firstCredit, which setRank1Packet reads to build its
            // rank line.
            setRankInfo();
            setRank1Packet();
            setRank2Packet();
            setRank3Packet();
            setC1000Packet();
            setC500Packet();
            setC100Packet();

            return reward;
        }

        /// <summary>
        /// Resets the names to empty and the scores to 0 first, so a missing ranking, or one with
        /// fewer than three entries, does not leave values from an earlier call. Each position is
        /// read only when the ranking has that index and the item is a non-null mapping. Its
        /// "user_name" and "score" are then copied.
        /// </summary>
        private static void setRankInfo()
        {
            firstName = string.Empty;
            firstCredit = 0;
            secondName = string.Empty;
            secondCredit = 0;
            thirdName = string.Empty;
            thirdCredit = 0;
            if (Logic.ActivityM.creditRewardRank != null && Logic.ActivityM.creditRewardRank.IsArray)
            {
                if (Logic.ActivityM.creditRewardRank.AsArray.Count > 0 && Logic.ActivityM.creditRewardRank.AsArray[0] != null && Logic.ActivityM.creditRewardRank.AsArray[0].IsMapping)
                {
                    firstName = Logic.ActivityM.creditRewardRank.AsArray[0].AsMapping["user_name"].AsString;
                    firstCredit = Logic.ActivityM.creditRewardRank.AsArray[0].AsMapping["score"].AsInt;
                }
                if (Logic.ActivityM.creditRewardRank.AsArray.Count > 1 && Logic.ActivityM.creditRewardRank.AsArray[1] != null && Logic.ActivityM.creditRewardRank.AsArray[1].IsMapping)
                {
                    secondName = Logic.ActivityM.creditRewardRank.AsArray[1].AsMapping["user_name"].AsString;
                    secondCredit = Logic.ActivityM.creditRewardRank.AsArray[1].AsMapping["score"].AsInt;
                }
                if (Logic.ActivityM.creditRewardRank.AsArray.Count > 2 && Logic.ActivityM.creditRewardRank.AsArray[2] != null && Logic.ActivityM.creditRewardRank.AsArray[2].IsMapping)
                {
                    thirdName = Logic.ActivityM.creditRewardRank.AsArray[2].AsMapping["user_name"].AsString;
                    thirdCredit = Logic.ActivityM.creditRewardRank.AsArray[2].AsMapping["score"].AsInt;
                }
            }
        }

        /// <summary>
        /// Builds the first-rank reward mapping with "type", "icon", "desc", "flag", "name", "cnt"
        /// and a one-item "items" list, and appends it to reward. It relies on cnt1, firstName and
        /// firstCredit being set beforehand.
        /// </summary>
        private static void setRank1Packet()
        {
            LPCValue dictReward = LPCValueFactory.CreateMapping();
            // The color tag passed into the name format depends on cnt1: "[ffc75a]" when it is
            // above 0 and "[8e8e8e]" when it is 0. The count itself is the second format argument.
            name = string.Format(L.CALC_CREDIT_REWARD_R1_NAME, (cnt1 > 0 ? ("[ffc75a]") : ("[8e8e8e]")), cnt1);
            // A firstCredit of 0 covers both a missing ranking and a top score of 0. Either way
            // the text CALC_CREDIT_REWARD_NEED is shown instead of a holder and score.
            if (firstCredit == 0)
            {
                rank = L.CALC_CREDIT_REWARD_NEED;
            }
            else
            {
                // When the top name equals the current user's name, the self label replaces the
                // name in the rank text.
                string rankName = firstName == Logic.ME.user.GetName() ? L.CALC_CREDIT_REWARD_SELF : firstName;
                rank = string.Format(L.CALC_CREDIT_REWARD_RANK, rankName, firstCredit);
            }
            need = L.CALC_CREDIT_REWARD_R1_NEED + rank;
            explain = L.CALC_CREDIT_REWARD_R1_EXPLAIN;
            rewards = L.CALC_CREDIT_REWARD_R1_REWARDS;
            item1 = L.CALC_CREDIT_REWARD_R1_ITEM1;
            // desc puts name, need, explain and rewards on separate lines, with an extra blank
            // line before item1.
            desc = name + "\n" + need + "\n" + explain + "\n" + rewards + "\n\n" + item1;
            dictReward.AsMapping.Add("type", LPCValueFactory.Create("pack"));
            dictReward.AsMapping.Add("icon", LPCValueFactory.Create("40513"));
            dictReward.AsMapping.Add("desc", LPCValueFactory.Create(desc));
            dictReward.AsMapping.Add("flag", LPCValueFactory.Create("rank1"));
            dictReward.AsMapping.Add("name", LPCValueFactory.Create(name));
            dictReward.AsMapping.Add("cnt", LPCValueFactory.Create(cnt1));
            // The items array holds one mapping whose icon is the result of
            // SkillM.GetExSkillIcon(25), converted to a string because the icon values here are
            // strings.
            LPCValue lstItem = LPCValueFactory.CreateArray();
            LPCValue dictItem = LPCValueFactory.CreateMapping();
            dictItem.AsMapping.Add("id", LPCValueFactory.Create(1));
            dictItem.AsMapping.Add("icon", LPCValueFactory.Create(Logic.SkillM.GetExSkillIcon(25).ToString()));
            dictItem.AsMapping.Add("color", LPCValueFactory.Create("[ffc75a]"));
            dictItem.AsMapping.Add("desc", LPCValueFactory.Create(L.CALC_CREDIT_REWARD_R1_ITEM1_NAME));
            lstItem.AsArray.Add(dictItem);
            dictReward.AsMapping.Add("items", lstItem);
            reward.AsArray.Add(dictReward);
        }
    }
