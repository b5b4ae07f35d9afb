/*
 * Builds the numbers, texts and LPC lists that the game reads as named script formulas for
 * nightmare pet skill panels, faith rewards, penetrate damage and pet stats, costs and upgrades.
 * Each method is private and static and returns a boxed result; they share no state between calls.
 * Inputs come from a level or count argument, from `Property` queries on a pet, from lineage,
 * skill and config tables, and from other formulas that are reached by name through
 * `ScriptM.Formula`. The list builders create every array and mapping fresh with `LPCValueFactory`
 * and return the root value, so the order in which entries are added is the order callers see.
 */
using System.Collections.Generic;
using Logic;
using Logic.LPC;

public partial class ScriptM
{
    /// <summary>
    /// Returns an array of `{"level", "prop"}` mappings for skill levels 1, 6, 11, 16, 21 and 26,
    /// plus five entries for the levels 10, 15, 20, 25 and 30. A regular prop holds a code and then
    /// either a value scaled by `skill_level` or "?" when `skill_level` has not passed that entry's
    /// threshold. Example: at `skill_level` 12 the level-11 prop gets (12-10)*40 = 80, and the
    /// order comes out as 1, 6, 11, 10, 15, 16, 20, 21, 25, 26, 30.
    /// </summary>
    private static object CALC_NIGHTMARE_BEAST_PROP(int skill_level)
    {
        // Holds a level-10/15/20/25 entry that the current `skill_level` has already passed. That
        // entry is added after the next regular entry, or it is replaced when the next entry of
        // this kind is built.
        LPCValue pendingEntry = null;
        LPCValue root
            = LPCValueFactory.CreateArray();
        LPCArray result = root.AsArray;
        LPCValue prop
            = LPCValueFactory.CreateArray();
        LPCValue entry
            = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(2977));
        // A level-1 skill or higher gives 30 per level, so `skill_level` 3 gives 90; zero or a
        // negative value shows "?".
        if (skill_level > 0)
        {
            prop.AsArray.Add(LPCValueFactory.Create(skill_level * 30));
        }
        else
        {
            prop.AsArray.Add(LPCValueFactory.Create("?"));
        }

        entry.AsMapping.Add("level", LPCValueFactory.Create(1));
        entry.AsMapping.Add("prop", prop);
        result.Add(entry);
        prop
            = LPCValueFactory.CreateArray();
        entry
            = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(2768));
        if (skill_level > 5)
        {
            prop.AsArray.Add(LPCValueFactory.Create((skill_level - 5) * 40));
        }
        else
        {
            prop.AsArray.Add(LPCValueFactory.Create("?"));
        }

        entry.AsMapping.Add("level", LPCValueFactory.Create(6));
        entry.AsMapping.Add("prop", prop);
        result.Add(entry);
        prop
            = LPCValueFactory.CreateArray();
        entry
            = LPCValueFactory.CreateMapping();
        // Entries of this kind carry five fixed values and no value scaled by `skill_level`; only
        // their last value changes, from 1 up to 5, at levels 10, 15, 20, 25 and 30.
        prop.AsArray.Add(LPCValueFactory.Create(4693));
        prop.AsArray.Add(LPCValueFactory.Create(200));
        prop.AsArray.Add(LPCValueFactory.Create(22200));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        entry.AsMapping.Add("level", LPCValueFactory.Create(10));
        entry.AsMapping.Add("prop", prop);
        pendingEntry = entry;
        // If `skill_level` is 10 or less, the level-10 entry goes straight in after level 6.
        // Otherwise it waits in `pendingEntry` until the level-11 entry has been added.
        if (skill_level < 11
            && pendingEntry != null)
        {
            result.Add(pendingEntry);
            pendingEntry = null;
        }

        prop
            = LPCValueFactory.CreateArray();
        entry
            = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(496));
        if (skill_level > 10)
        {
            prop.AsArray.Add(LPCValueFactory.Create((skill_level - 10) * 40));
        }
        else
        {
            prop.AsArray.Add(LPCValueFactory.Create("?"));
        }

        entry.AsMapping.Add("level", LPCValueFactory.Create(11));
        entry.AsMapping.Add("prop", prop);
        result.Add(entry);
        if (skill_level < 15
            && pendingEntry != null)
        {
            result.Add(pendingEntry);
            pendingEntry = null;
        }

        prop
            = LPCValueFactory.CreateArray();
        entry
            = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(4693));
        prop.AsArray.Add(LPCValueFactory.Create(200));
        prop.AsArray.Add(LPCValueFactory.Create(22200));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        prop.AsArray.Add(LPCValueFactory.Create(2));
        entry.AsMapping.Add("level", LPCValueFactory.Create(15));
        entry.AsMapping.Add("prop", prop);
        // Taking the level-15 entry into `pendingEntry` drops a level-10 entry that is still held.
        // This keeps at most one passed entry of this kind in the list.
        pendingEntry = entry;
        if (skill_level < 16
            && pendingEntry != null)
        {
            result.Add(pendingEntry);
            pendingEntry = null;
        }

        prop
            = LPCValueFactory.CreateArray();
        entry
            = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(13));
        if (skill_level > 15)
        {
            prop.AsArray.Add(LPCValueFactory.Create((skill_level - 15) * 40));
        }
        else
        {
            prop.AsArray.Add(LPCValueFactory.Create("?"));
        }

        entry.AsMapping.Add("level", LPCValueFactory.Create(16));
        entry.AsMapping.Add("prop", prop);
        result.Add(entry);
        if (skill_level < 20
            && pendingEntry != null)
        {
            result.Add(pendingEntry);
            pendingEntry = null;
        }

        prop
            = LPCValueFactory.CreateArray();
        entry
            = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(4693));
        prop.AsArray.Add(LPCValueFactory.Create(200));
        prop.AsArray.Add(LPCValueFactory.Create(22200));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        prop.AsArray.Add(LPCValueFactory.Create(3));
        entry.AsMapping.Add("level", LPCValueFactory.Create(20));
        entry.AsMapping.Add("prop", prop);
        pendingEntry = entry;
        if (skill_level < 21
            && pendingEntry != null)
        {
            result.Add(pendingEntry);
            pendingEntry = null;
        }

        prop
            = LPCValueFactory.CreateArray();
        entry
            = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(2789));
        if (skill_level > 20)
        {
            prop.AsArray.Add(LPCValueFactory.Create((skill_level - 20) * 40));
        }
        else
        {
            prop.AsArray.Add(LPCValueFactory.Create("?"));
        }

        entry.AsMapping.Add("level", LPCValueFactory.Create(21));
        entry.AsMapping.Add("prop", prop);
        result.Add(entry);
        if (skill_level < 25
            && pendingEntry != null)
        {
            result.Add(pendingEntry);
            pendingEntry = null;
        }

        prop
            = LPCValueFactory.CreateArray();
        entry
            = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(4693));
        prop.AsArray.Add(LPCValueFactory.Create(200));
        prop.AsArray.Add(LPCValueFactory.Create(22200));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        prop.AsArray.Add(LPCValueFactory.Create(4));
        entry.AsMapping.Add("level", LPCValueFactory.Create(25));
        entry.AsMapping.Add("prop", prop);
        pendingEntry = entry;
        if (skill_level < 26
            && pendingEntry != null)
        {
            result.Add(pendingEntry);
            pendingEntry = null;
        }

        prop
            = LPCValueFactory.CreateArray();
        entry
            = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(562));
        if (skill_level > 25)
        {
            // Past level 25 the rate rises to 60 per level, so `skill_level` 28 gives (28-25)*60 =
            // 180.
            prop.AsArray.Add(LPCValueFactory.Create((skill_level - 25) * 60));
        }
        else
        {
            prop.AsArray.Add(LPCValueFactory.Create("?"));
        }

        entry.AsMapping.Add("level", LPCValueFactory.Create(26));
        entry.AsMapping.Add("prop", prop);
        result.Add(entry);
        // At `skill_level` 30 or more the held level-25 entry is not added, and only the level-30
        // entry below appears in its place.
        if (skill_level < 30
            && pendingEntry != null)
        {
            result.Add(pendingEntry);
            pendingEntry = null;
        }

        prop
            = LPCValueFactory.CreateArray();
        entry
            = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(4693));
        prop.AsArray.Add(LPCValueFactory.Create(200));
        prop.AsArray.Add(LPCValueFactory.Create(22200));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        prop.AsArray.Add(LPCValueFactory.Create(5));
        entry.AsMapping.Add("level", LPCValueFactory.Create(30));
        entry.AsMapping.Add("prop", prop);
        // The level-30 entry is added with no check, so it is always the last element, whatever
        // the `skill_level`.
        result.Add(entry);
        return root;
    }

    /// <summary>
    /// Uses the same hold-and-insert scheme as the beast builder, with regular levels 1, 6, 11 and
    /// 16 and held entries at 10, 15 and 20. Example: `skill_level` 12 yields 1, 6, 11, 10, 15, 16,
    /// 20, and the level-1 prop gets 12*40 = 480.
    /// </summary>
    private static object CALC_NIGHTMARE_SPIDER_PROP(int skill_level)
    {
        LPCValue pendingEntry = null;
        LPCValue root
            = LPCValueFactory.CreateArray();
        LPCArray result = root.AsArray;
        LPCValue prop
            = LPCValueFactory.CreateArray();
        LPCValue entry
            = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(2768));
        if (skill_level > 0)
        {
            prop.AsArray.Add(LPCValueFactory.Create(skill_level * 40));
        }
        else
        {
            prop.AsArray.Add(LPCValueFactory.Create("?"));
        }

        entry.AsMapping.Add("level", LPCValueFactory.Create(1));
        entry.AsMapping.Add("prop", prop);
        result.Add(entry);
        prop
            = LPCValueFactory.CreateArray();
        entry
            = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(3));
        if (skill_level > 5)
        {
            // This entry grows at 80 per level past 5, so `skill_level` 7 gives 160.
            prop.AsArray.Add(LPCValueFactory.Create((skill_level - 5) * 80));
        }
        else
        {
            prop.AsArray.Add(LPCValueFactory.Create("?"));
        }

        entry.AsMapping.Add("level", LPCValueFactory.Create(6));
        entry.AsMapping.Add("prop", prop);
        result.Add(entry);
        prop
            = LPCValueFactory.CreateArray();
        entry
            = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(4693));
        prop.AsArray.Add(LPCValueFactory.Create(200));
        prop.AsArray.Add(LPCValueFactory.Create(22102));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        entry.AsMapping.Add("level", LPCValueFactory.Create(10));
        entry.AsMapping.Add("prop", prop);
        pendingEntry = entry;
        if (skill_level < 11
            && pendingEntry != null)
        {
            result.Add(pendingEntry);
            pendingEntry = null;
        }

        prop
            = LPCValueFactory.CreateArray();
        entry
            = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(2977));
        if (skill_level > 10)
        {
            // Past level 10 this entry grows at only 20 per level, so `skill_level` 14 gives 80.
            prop.AsArray.Add(LPCValueFactory.Create((skill_level - 10) * 20));
        }
        else
        {
            prop.AsArray.Add(LPCValueFactory.Create("?"));
        }

        entry.AsMapping.Add("level", LPCValueFactory.Create(11));
        entry.AsMapping.Add("prop", prop);
        result.Add(entry);
        if (skill_level < 15
            && pendingEntry != null)
        {
            result.Add(pendingEntry);
            pendingEntry = null;
        }

        prop
            = LPCValueFactory.CreateArray();
        entry
            = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(4693));
        prop.AsArray.Add(LPCValueFactory.Create(200));
        prop.AsArray.Add(LPCValueFactory.Create(22102));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        prop.AsArray.Add(LPCValueFactory.Create(2));
        entry.AsMapping.Add("level", LPCValueFactory.Create(15));
        entry.AsMapping.Add("prop", prop);
        pendingEntry = entry;
        if (skill_level < 16
            && pendingEntry != null)
        {
            result.Add(pendingEntry);
            pendingEntry = null;
        }

        prop
            = LPCValueFactory.CreateArray();
        entry
            = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(2796));
        if (skill_level > 15)
        {
            prop.AsArray.Add(LPCValueFactory.Create((skill_level - 15) * 40));
        }
        else
        {
            prop.AsArray.Add(LPCValueFactory.Create("?"));
        }

        entry.AsMapping.Add("level", LPCValueFactory.Create(16));
        entry.AsMapping.Add("prop", prop);
        result.Add(entry);
        // A held level-15 entry is added only while `skill_level` is below 20. From 20 up it is
        // skipped, and the level-20 entry at the end stands in for it.
        if (skill_level < 20
            && pendingEntry != null)
        {
            result.Add(pendingEntry);
            pendingEntry = null;
        }

        prop
            = LPCValueFactory.CreateArray();
        entry
            = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(4693));
        prop.AsArray.Add(LPCValueFactory.Create(200));
        prop.AsArray.Add(LPCValueFactory.Create(22102));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        prop.AsArray.Add(LPCValueFactory.Create(3));
        entry.AsMapping.Add("level", LPCValueFactory.Create(20));
        entry.AsMapping.Add("prop", prop);
        result.Add(entry);
        return root;
    }

    /// <summary>
    /// Returns six slots in a fixed order: two faith totals, the current nuojia prop, the current
    /// shen prop, the next shen grade and the next nuojia grade. A slot with nothing to show gets
    /// an empty array, so every later slot keeps its index.
    /// </summary>
    private static object CALC_NIUBILITY_FAITH_PROP(int level)
    {
        LPCValue result
            = LPCValueFactory.CreateArray();
        // Every faith total scales with the max HP that the `CALC_LEVEL_MAX_HP` formula gives for
        // level 60, whatever `level` is passed in.
        int maxHp = ScriptM.Formula<int>("CALC_LEVEL_MAX_HP", 60);
        int skill_id
            = MiracleM.GetUserGodSkiilID();
        string prefix
            = MiracleM.GetUserGodPrefix();
        // There is one rate per band of ten levels, and the five rates cover loop indices 0 to 49.
        // Both tables hold the same values, so the two faith totals come out equal.
        List<float> nuojiaToScore = new List<float>
        {
            0.004f,
            0.005f,
            0.006f,
            0.007f,
            0.008f
        };
        List<float> shenToScore = new List<float>
        {
            0.004f,
            0.005f,
            0.006f,
            0.007f,
            0.008f
        };
        // These are the level thresholds for prop grades; a grade counts once `level` reaches it.
        List<int> nuojiaPropGrade = new List<int>
        {
            15,
            30,
            45
        };
        List<int> shenPropGrade = new List<int>
        {
            5,
            10,
            15,
            20,
            25,
            30,
            35,
            40,
            45,
            50
        };
        float nuojia_faith_value = 0f;
        float shen_faith_value = 0f;
        // Adds one rate per level, taken from the band of that level. Example: `level` 12 gives
        // maxHp * (10*0.004 + 2*0.005) = maxHp * 0.05.
        for (int i = 0; i < level; i++)
        {
            int band = i / 10;
            nuojia_faith_value
                += maxHp * nuojiaToScore[band];
            shen_faith_value
                += maxHp * shenToScore[band];
        }

        // With `level` 0 the loop adds nothing, so the total is set to one first-band step instead
        // of zero.
        if (level == 0)
        {
            nuojia_faith_value
                = maxHp * nuojiaToScore[0];
            shen_faith_value
                = maxHp * shenToScore[0];
        }

        int nuojia_prop_level = 0;
        int cnt = 0;
        // Counts how many thresholds `level` has reached. `level` 30 gives a nuojia count of 2 (15
        // and 30) and a shen count of 6 (5 through 30).
        while (cnt < nuojiaPropGrade.Count)
        {
            if (level >= nuojiaPropGrade[cnt])
            {
                nuojia_prop_level++;
            }

            cnt++;
        }

        int shen_prop_level = 0;
        cnt = 0;
        while (cnt < shenPropGrade.Count)
        {
            if (level >= shenPropGrade[cnt])
            {
                shen_prop_level++;
            }

            cnt++;
        }

        // The faith totals are cast to int, which truncates the fraction and does not round it.
        LPCValue item = LPCValueFactory.CreateArray();
        item.AsArray.Add(
            LPCValueFactory.Create(25));
        item.AsArray.Add(
            LPCValueFactory.Create((int)nuojia_faith_value));
        result.AsArray.Add(item);
        item = LPCValueFactory.CreateArray();
        item.AsArray.Add(
            LPCValueFactory.Create(26));
        item.AsArray.Add(
            LPCValueFactory.Create((int)shen_faith_value));
        result.AsArray.Add(item);
        if (nuojia_prop_level != 0)
        {
            item = LPCValueFactory.CreateArray();
            item.AsArray.Add(
                LPCValueFactory.Create(639));
            item.AsArray.Add(
                LPCValueFactory.Create(nuojia_prop_level));
            item.AsArray.Add(
                LPCValueFactory.Create(20532));
            result.AsArray.Add(item);
        }
        else
        {
            result.AsArray.Add(LPCValueFactory.CreateArray());
        }

        if (shen_prop_level != 0)
        {
            item = LPCValueFactory.CreateArray();
            item.AsArray.Add(
                LPCValueFactory.Create(4203));
            item.AsArray.Add(
                LPCValueFactory.Create(shen_prop_level));
            item.AsArray.Add(
                LPCValueFactory.Create(skill_id));
            item.AsArray.Add(
                LPCValueFactory.Create(prefix));
            result.AsArray.Add(item);
        }
        else
        {
            result.AsArray.Add(LPCValueFactory.CreateArray());
        }

        // The next shen grade carries count+1 and the level at which it unlocks,
        // `shenPropGrade[shen_prop_level]`. The check against `Count` stops this read once all ten
        // grades are reached.
        if (shen_prop_level < shenPropGrade.Count)
        {
            item = LPCValueFactory.CreateArray();
            item.AsArray.Add(
                LPCValueFactory.Create(4203));
            item.AsArray.Add(
                LPCValueFactory.Create(shen_prop_level + 1));
            item.AsArray.Add(
                LPCValueFactory.Create(skill_id));
            item.AsArray.Add(
                LPCValueFactory.Create(
                    shenPropGrade[shen_prop_level]));
            item.AsArray.Add(
                LPCValueFactory.Create(prefix));
            result.AsArray.Add(item);
        }
        else
        {
            result.AsArray.Add(LPCValueFactory.CreateArray());
        }

        // The next nuojia slot holds the constant 1 in second place, followed by the level of the
        // next threshold. It is left empty once `level` reaches 45.
        if (nuojia_prop_level < nuojiaPropGrade.Count)
        {
            item = LPCValueFactory.CreateArray();
            item.AsArray.Add(
                LPCValueFactory.Create(639));
            item.AsArray.Add(
                LPCValueFactory.Create(1));
            item.AsArray.Add(
                LPCValueFactory.Create(20532));
            item.AsArray.Add(
                LPCValueFactory.Create(
                    nuojiaPropGrade[nuojia_prop_level]));
            result.AsArray.Add(item);
        }
        else
        {
            result.AsArray.Add(LPCValueFactory.CreateArray());
        }

        return result;
    }

    /// <summary>
    /// Takes the HP part from `CALC_LEVEL_MAX_HP` at the attacker's own level, and scales the
    /// result down by 40/(level+40) as the level grows.
    /// </summary>
    private static object CALC_PENETRATE_DAMAGE(int deadly_value,
        LPCValue level)
    {
        int levelValue = level.AsInt;
        // Computed in double after the 0.02 factor and then truncated. Example with a max HP of
        // 10000 and level 0: 60*100/(0.02*10000)*40/40 = 30 for a `deadly_value` of 100.
        int result
            = (int)(60 * deadly_value / (0.02
            * ScriptM.Formula<int>("CALC_LEVEL_MAX_HP", levelValue))
            * 40 / (levelValue + 40));
        return result;
    }

    /// <summary>
    /// The pet starts with three active skill slots and gains one for each point of the
    /// `active_skill_can_learn_level` attribute.
    /// </summary>
    private static object CALC_PET_ACTIVITY_SKILL_COUNT(Property pet)
    {
        return 3 + pet.QueryAttrib("active_skill_can_learn_level");
    }

    /// <summary>
    /// Adds three things: the stored base dimension, the growth addon for that same key if
    /// `growth_addon` is a mapping that has it, and a bonus from the extra skill level for colours
    /// 195 and 197. A null pet gives 0.
    /// </summary>
    private static object CALC_PET_DIMENSIONS(Property pet,
        string dimension)
    {
        int result = 0;
        if (pet == null)
        {
            return 0;
        }

        result += pet.Query<int>(dimension);
        LPCValue growth_addon
            = pet.Query("growth_addon");
        if (growth_addon != null
            && growth_addon.IsMapping
            && growth_addon.AsMapping.ContainsKey(dimension))
        {
            result
                += growth_addon.AsMapping[dimension].AsInt;
        }

        int color
            = pet.Query<int>("color");
        if (color == 195)
        {
            int evaluate_level = 0;
            if (pet.Query("ex_skills") != null
                && pet.Query("ex_skills").IsMapping)
            {
                // Colour 195 reads its extra skill level from `ex_skills` key 1, while colour 197
                // uses key 20 below; both then apply the same four rules.
                evaluate_level = pet.Query("ex_skills").AsMapping[1].AsInt;
            }

            switch (dimension)
            {
                // The offsets stagger the bonus. Str gains at extra skill levels 1, 11, 21…, int
                // at 2, 12…, vit at 3, 13…, and dex at 4, 14…. Example: level 12 gives str 21/10 =
                // 2, int 20/10 = 2, vit 19/10 = 1 and dex 18/10 = 1.
                case "str":
                    if (evaluate_level > 0)
                    {
                        result
                            += (evaluate_level + 9) / 10;
                    }

                    break;
                case "int":
                    if (evaluate_level > 1)
                    {
                        result
                            += (evaluate_level + 8) / 10;
                    }

                    break;
                case "vit":
                    if (evaluate_level > 2)
                    {
                        result
                            += (evaluate_level + 7) / 10;
                    }

                    break;
                case "dex":
                    if (evaluate_level > 3)
                    {
                        result
                            += (evaluate_level + 6) / 10;
                    }

                    break;
                // Any dimension other than the four named ones gets no colour bonus.
                default:
                    break;
            }
        }

        if (color == 197)
        {
            int evaluate_level = 0;
            if (pet.Query("ex_skills") != null
                && pet.Query("ex_skills").IsMapping)
            {
                evaluate_level = pet.Query("ex_skills").AsMapping[20].AsInt;
            }

            switch (dimension)
            {
                case "str":
                    if (evaluate_level > 0)
                    {
                        result
                            += (evaluate_level + 9) / 10;
                    }

                    break;
                case "int":
                    if (evaluate_level > 1)
                    {
                        result
                            += (evaluate_level + 8) / 10;
                    }

                    break;
                case "vit":
                    if (evaluate_level > 2)
                    {
                        result
                            += (evaluate_level + 7) / 10;
                    }

                    break;
                case "dex":
                    if (evaluate_level > 3)
                    {
                        result
                            += (evaluate_level + 6) / 10;
                    }

                    break;
                default:
                    break;
            }
        }

        return result;
    }

    /// <summary>
    /// Starts from one slot and adds 1, 2 or 3 for colours 194, 195 and 197 (other colours add 0),
    /// plus both improvement counts. Example: colour 195 with one `equip_pos_num` improvement gives
    /// 4.
    /// </summary>
    private static object CALC_PET_EQUIP_POS_NUM(Property pet)
    {
        if (pet == null)
        {
            return 0;
        }

        int color_addition = 0;
        switch (pet.Query<int>("color"))
        {
            case 194:
                color_addition = 1;
                break;
            case 195:
                color_addition = 2;
                break;
            case 197:
                color_addition = 3;
                break;
        }

        return 1 + color_addition
            + pet.Query<int>("improvement/pet_evaluate_equip_pos_num")
            + pet.Query<int>("improvement/equip_pos_num");
    }

    /// <summary>
    /// Works like `CALC_PET_EQUIP_POS_NUM`, but takes the evaluation bonus from the
    /// `evaluate_level` attribute rather than from the stored `pet_evaluate_equip_pos_num`.
    /// </summary>
    private static object CALC_PET_EQUIP_POS_NUM_FOR_RANK(Property pet)
    {
        if (pet == null)
        {
            return 0;
        }

        int color_addition = 0;
        switch (pet.Query<int>("color"))
        {
            case 194:
                color_addition = 1;
                break;
            case 195:
                color_addition = 2;
                break;
            case 197:
                color_addition = 3;
                break;
        }

        int lv_addition = 0;
        int evaluate_level =
            pet.QueryAttrib("evaluate_level");
        // Levels 7 to 9 add one slot, and level 10 or above adds two, because the second check
        // overrides the first. Example: colour 197 at evaluate level 10 with no improvement gives
        // 1+3+2 = 6.
        if (evaluate_level >= 7)
        {
            lv_addition = 1;
        }

        if (evaluate_level >= 10)
        {
            lv_addition = 2;
        }

        return 1 + color_addition + lv_addition
            + pet.Query<int>("improvement/equip_pos_num");
    }

    /// <summary>
    /// Passes the level straight to the `COST` table; `CALC_PET_EVALUATION_DESC` asks for this
    /// through the `CALC_PET_EVALUATION_COST` formula name.
    /// </summary>
    private static object CALC_PET_EVALUATION_COST(int evaluateLv)
    {
        return COST.GetPetEvaluationCost(evaluateLv);
    }

    /// <summary>
    /// Builds the text in order: a header, a ten-slot bar, a closing piece, the level line, the
    /// next-level cost, and then text for that level.
    /// </summary>
    private static object CALC_PET_EVALUATION_DESC(int evaluateLv)
    {
        string str
            = string.Empty;
        str += L.CALC_PET_EVALUATION_DESC_1;

        // Adds `evaluateLv` filled pieces and then pads with empty pieces up to ten. Level 3 gives
        // 3 filled and 7 empty; a level above 10 adds no empty pieces.
        int i = 0;
        while (i < evaluateLv)
        {
            str += L.CALC_PET_EVALUATION_DESC_2;

            i++;
        }

        i = evaluateLv;
        while (i < 10)
        {
            str += L.CALC_PET_EVALUATION_DESC_3;

            i++;
        }

        str += L.CALC_PET_EVALUATION_DESC_4;

        str += string.Format(
            L.CALC_PET_EVALUATION_DESC_5, evaluateLv);
        // The cost line is shown only below level 10, and it prices the next level, `evaluateLv` +
        // 1.
        if (evaluateLv < 10)
        {
            str += string.Format(
                L.CALC_PET_EVALUATION_DESC_6,
                Formula<int>(
                "CALC_PET_EVALUATION_COST",
                evaluateLv + 1));
        }

        // Levels 1 to 9 add two texts each and levels 0 and 10 add one; any other level adds
        // nothing here.
        switch (evaluateLv)
        {
            case 0:
                str += L.CALC_PET_EVALUATION_DESC_7;

                break;
            case 1:
                str += L.CALC_PET_EVALUATION_DESC_8;

                str += L.CALC_PET_EVALUATION_DESC_9;

                break;
            case 2:
                str += L.CALC_PET_EVALUATION_DESC_10;

                str += L.CALC_PET_EVALUATION_DESC_11;

                break;
            case 3:
                str += L.CALC_PET_EVALUATION_DESC_12;

                str += L.CALC_PET_EVALUATION_DESC_13;

                break;
            case 4:
                str += L.CALC_PET_EVALUATION_DESC_14;

                str += L.CALC_PET_EVALUATION_DESC_15;

                break;
            case 5:
                str += L.CALC_PET_EVALUATION_DESC_16;

                str += L.CALC_PET_EVALUATION_DESC_17;

                break;
            case 6:
                str += L.CALC_PET_EVALUATION_DESC_18;

                str += L.CALC_PET_EVALUATION_DESC_19;

                break;
            case 7:
                str += L.CALC_PET_EVALUATION_DESC_20;

                str += L.CALC_PET_EVALUATION_DESC_21;

                break;
            case 8:
                str += L.CALC_PET_EVALUATION_DESC_22;

                str += L.CALC_PET_EVALUATION_DESC_23;

                break;
            case 9:
                str += L.CALC_PET_EVALUATION_DESC_24;

                str += L.CALC_PET_EVALUATION_DESC_25;

                break;
            case 10:
                str += L.CALC_PET_EVALUATION_DESC_26;

                break;
        }

        return str;
    }

    /// <summary>
    /// Returns the SP that depends on the pet's colour and on the `level` found in the class base
    /// data for its `class_id`, not on the pet's own current level. Colours not handled below give
    /// 0.
    /// </summary>
    private static object CALC_PET_EXTRACT_SP(Property pro)
    {
        int color
            = pro.Query<int>("color", true);
        int level
            = PropertyM.BasicQuery(
            pro.Query<int>("class_id"), "level").AsInt;
        int sp_value = 0;
        if (color == 197)
        {
            // Colour 197 gives a flat 7000 at any level.
            sp_value = 7000;
        }

        if (color == 193)
        {
            // Colour 193 gives 700 per full decade from 10 to 89, so level 34 gives 2100. Levels
            // below 10 or above 89 keep 0.
            if (level >= 10
                && level <= 19)
            {
                sp_value = 700;
            }
            else if (level >= 20
                && level <= 29)
            {
                sp_value = 1400;
            }
            else if (level >= 30
                && level <= 39)
            {
                sp_value = 2100;
            }
            else if (level >= 40
                && level <= 49)
            {
                sp_value = 2800;
            }
            else if (level >= 50
                && level
                <= 59)
            {
                sp_value = 3500;
            }
            else if (level >= 60
                && level
                <= 69)
            {
                sp_value = 4200;
            }
            else if (level >= 70
                && level
                <= 79)
            {
                sp_value = 4900;
            }
            else if (level >= 80
                && level
                <= 89)
            {
                sp_value = 5600;
            }
        }

        if (color == 194)
        {
            // Colour 194 bands are uneven: up to 25, 26 to 40, 41 to 55, and then ten-level bands
            // up to 95, stepping by 700. Above 95 it gives 0.
            if (level <= 25)
            {
                sp_value = 700;
            }
            else if (level > 25
                && level
                <= 40)
            {
                sp_value = 1400;
            }
            else if (level > 40
                && level
                <= 55)
            {
                sp_value = 2100;
            }
            else if (level > 55
                && level
                <= 65)
            {
                sp_value = 2800;
            }
            else if (level > 65
                && level
                <= 75)
            {
                sp_value = 3500;
            }
            else if (level > 75
                && level
                <= 85)
            {
                sp_value = 4200;
            }
            else if (level > 85
                && level
                <= 95)
            {
                sp_value = 4900;
            }
        }

        if (color == 195)
        {
            // Colour 195 adds 80% of the `EX_SKILLS_UPGRADE_ALL_COST` formula for this pet,
            // truncated, to a base of 750 below level 60 or 1000 from level 60. Example: a cost of
            // 500 at level 60 gives 1000 + 400 = 1400.
            if (level < 60)
            {
                sp_value
                    = 750 + (int)(0.8f * ScriptM.Formula
                    <int>(
                        "EX_SKILLS_UPGRADE_ALL_COST", pro));
            }
            else
            {
                sp_value
                    = 1000
                    + (int)(0.8f * ScriptM.Formula
                    <int>("EX_SKILLS_UPGRADE_ALL_COST", pro));
            }
        }

        return sp_value;
    }

    /// <summary>
    /// Adds four parts: attributes, lineages, skills and a colour bonus, all in integer arithmetic.
    /// </summary>
    private static object CALC_PET_FIGHT_VALUE(Property pet)
    {
        int str = pet.QueryAttrib("str");
        int _int = pet.QueryAttrib("int");
        int dex
            = pet.QueryAttrib("dex");
        int vit = pet.QueryAttrib("vit");
        // Each attribute point is worth 10, so str, int, dex and vit of 5 each give 200.
        int result
            = (str + dex + _int + vit) * 10;
        int lineage_combat_value = 0;
        // Looks up lineages by the pet's rid first, and only if that lookup finds nothing does it
        // look them up from the pet object.
        LPCValue lineages
            = LineageM.GetLineage(pet.GetRid());
        if (lineages == null)
        {
            lineages = LineageM.GetLineage(pet);
        }

        if (lineages != null
            && lineages.IsMapping)
        {
            foreach (int id in lineages.AsMapping.Keys)
            {
                int rarity
                    = LineageM.GetLineageRarity(id);
                int level
                    = LineageM.GetLineageRealLevel(
                    lineages.AsMapping[id].AsInt);
                int levelMax
                    = LineageM.GetLineageRealLevel(
                    LineageM.GetLineageMaxLevel(id));
                // A zero max level is skipped so the division is never by zero. Example: rarity 2,
                // real level 5 and max 10 give 100*2*15/10 = 300.
                if (levelMax != 0)
                {
                    lineage_combat_value
                        += 100 * rarity
                        * (level + levelMax) / levelMax;
                }
            }
        }

        int skill_combat_value = 0;
        LPCMapping skills
            = pet.skill.GetAllSkills();
        foreach (int id2 in skills.Keys)
        {
            int level
                = pet.GetSkill(id2);
            int rarity
                = SkillM.GetSkillInfo(id2)
                .Query("rank").AsInt;
            // Each skill's rank is worth 100, plus 10% per skill level. Example: rank 3 at level 2
            // gives 3*100*120/100 = 360.
            skill_combat_value
                += rarity * 100 * (100 + level * 10) / 100;
        }

        int color_combat_value = 0;
        // Only colours 194 and 195 add a bonus; 193, 197 and any other colour add 0.
        switch (pet.Query<int>("color"))
        {
            case 193:
                break;
            case 194:
                color_combat_value = 2000;
                break;
            case 195:
                color_combat_value = 5000;
                break;
            default:
                break;
        }

        return result + lineage_combat_value
            + skill_combat_value + color_combat_value;
    }

    /// <summary>
    /// Gives 10 for the first time, 15 for times 1 to 2, 25 for times 3 to 4, and 30 for 5 or more.
    /// A negative count also falls to the default of 30.
    /// </summary>
    private static object CALC_PET_FRIENDLY_VALUE(int times)
    {
        switch (times)
        {
            case 0:
                return 10;
            case 1:
                return 15;
            case 2:
                return 15;
            case 3:
                return 25;
            case 4:
                return 25;
            case 5:
                return 30;
            default:
                return 30;
        }
    }

    /// <summary>
    /// Passes the count straight to the `COST` gift table and does not change it.
    /// </summary>
    private static object CALC_PET_GIFTS_COST(int times)
    {
        return COST.GetPetGiftCost(times);
    }


    /// <summary>
    /// The gem price of the next pet upgrade of the day, in the mapping shape of
    /// CALC_COST_FOR_LIGHT_GOD_FIRE; the prices are written nowhere (COST.UPGRADE_PET), nor a daily
    /// limit past which PetSacrificeUI would get null.
    /// </summary>
    private static object CALC_UPGRADE_GEM_COST(int daily_upgrade_times)
    {
        // A new mapping is built on every call, so a caller that changes it does not affect later
        // results.
        LPCValue cost = LPCValueFactory.CreateMapping();
        cost.AsMapping.Add("cost", LPCValueFactory.Create(COST.UPGRADE_PET));
        return cost;
    }

    /// <summary>
    /// What the fighter pet gains from an upgrade (str, int, dex, vit and growth, as
    /// PetSacrificeItem.SetGrowValue reads them), from a pet it takes in or a tavern pet; the rule
    /// is written nowhere, so each gain is the placeholder UPGRADE_PET_GAIN.
    /// </summary>
    const int UPGRADE_PET_GAIN = 0;
    /// <summary>
    /// Gives the same five-key mapping no matter which `geter` or `giver` is passed in.
    /// </summary>
    private static object CALC_UPGRADE_PET_RESULT_INFO(Property geter, Property giver)
    {
        LPCValue gain = LPCValueFactory.CreateMapping();
        // The keys are added in the fixed order `str`, `int`, `dex`, `vit`, `growth`, and each
        // gets `UPGRADE_PET_GAIN`.
        foreach (string key in new[] { "str", "int", "dex", "vit", "growth" })
        {
            gain.AsMapping.Add(key, LPCValueFactory.Create(UPGRADE_PET_GAIN));
        }
        return gain;
    }

    private static object CALC_UPGRADE_PET_RECRUIT_INFO(Property geter, RecruitedPet pet)
    {
        // The recruited pet is not read; passing a null `giver` still yields the same mapping,
        // because `CALC_UPGRADE_PET_RESULT_INFO` reads neither argument.
        return CALC_UPGRADE_PET_RESULT_INFO(geter, null);
    }

    /// <summary>
    /// The level an extra skill reaches next (SkillM.GetSkillExDesc asks it for level + 1), within
    /// the upgrades its ios_ex_skills row allows.
    /// </summary>
    private static object GET_EX_SKILL_MAX_LEVEL(Property pet, int skill_id, int level)
    {
        // If no row exists for this `skill_id`, the requested level is returned unchanged.
        IRow row = GameConfig_ios_ex_skills.instance.FindByKey("id", skill_id);
        if (row == null)
        {
            return level;
        }
        // Caps the level at the row's `upgrade_time`. A request for level 6 on a row with
        // `upgrade_time` 5 returns 5.
        return System.Math.Min(level, row.Query<int>("upgrade_time"));
    }
}
