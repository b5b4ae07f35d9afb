/*
 * Builds two LPC value lists for display: a skill-level progression table and a set of crystal
 * gift tiers. CALC_CRYPT_LORD_PROP takes a skill level and returns level-tagged mappings. Their
 * prop arrays hold either a value scaled from that level or a "?" placeholder. Milestone entries
 * are moved or dropped depending on how far the level has passed them.
 * CALC_CRYSTAL_GIFT_ACTIVITY_REWARD takes no input and reads the user's accumulated crystal count
 * once. For each of six fixed tiers it asks ActivityM for completion and bonus state to pick a
 * localized description; the two methods share no state.
 */
using Logic;
using Logic.LPC;

public partial class ScriptM
{
    /// <summary>
    /// Returns an array of mappings, each with "level" and "prop". Scaled tiers at levels 1, 6, 11,
    /// 16, 21, 26 and 31 are always present, each holding an id followed by either (skill_level -
    /// threshold) * rate or "?". Milestones at 10, 15, 20, 25, 30 and 35 carry a fixed five-int
    /// prop ending in 1 to 6. Example, skill_level 17: the order is 1, 6, 11, 16, 15, 20, 21, 25,
    /// 26, 30, 31, 35, which is 12 entries, with milestone 10 dropped.
    /// </summary>
    static object CALC_CRYPT_LORD_PROP(int skill_level)
    {
        // Holds at most one milestone entry that has been built but not yet placed; it is null
        // once that entry has been appended.
        LPCValue pending = null;
        // result is the value returned; entries is its array view, so every append to entries
        // fills result.
        LPCValue result = LPCValueFactory.CreateArray();
        LPCArray entries = result.AsArray;
        LPCValue prop = LPCValueFactory.CreateArray();
        LPCValue entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(0x1f0));
        // Zero or negative skill_level gives "?" here and in every later scaled tier, because each
        // threshold is 0 or more. Example: skill_level 4 gives 200.
        if (skill_level > 0)
        {
            prop.AsArray.Add(LPCValueFactory.Create(skill_level * 50));
        }
        else
        {
            prop.AsArray.Add(LPCValueFactory.Create("?"));
        }
        entry.AsMapping.Add("level", LPCValueFactory.Create(1));
        entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        prop = LPCValueFactory.CreateArray();
        entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(13));
        // Example: skill_level 8 gives (8 - 5) * 30 = 90; levels 5 and below show "?".
        if (skill_level > 5)
        {
            prop.AsArray.Add(LPCValueFactory.Create((skill_level - 5) * 30));
        }
        else
        {
            prop.AsArray.Add(LPCValueFactory.Create("?"));
        }
        entry.AsMapping.Add("level", LPCValueFactory.Create(6));
        entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        prop = LPCValueFactory.CreateArray();
        entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(0x1255));
        prop.AsArray.Add(LPCValueFactory.Create(200));
        prop.AsArray.Add(LPCValueFactory.Create(0x56a2));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        entry.AsMapping.Add("level", LPCValueFactory.Create(10));
        entry.AsMapping.Add("prop", prop);
        // The level-10 milestone is not appended here, only parked in pending, so the checks below
        // decide where it goes or whether it goes at all.
        pending = entry;
        // For skill_level 10 or below, milestone 10 is placed straight after tier 6, in level
        // order. Otherwise it waits for the check after tier 11.
        if ((skill_level < 11) && (pending != null))
        {
            entries.Add(pending);
            pending = null;
        }
        prop = LPCValueFactory.CreateArray();
        entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(0xad7));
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
        entries.Add(entry);
        // Milestone 10 lands here, after tier 11, only for skill_level 11 to 14. From 15 up it is
        // still pending when the next milestone replaces it, so it never appears. For 10 or below
        // pending is already null.
        if ((skill_level < 15) && (pending != null))
        {
            entries.Add(pending);
            pending = null;
        }
        prop = LPCValueFactory.CreateArray();
        entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(0x1255));
        prop.AsArray.Add(LPCValueFactory.Create(200));
        prop.AsArray.Add(LPCValueFactory.Create(0x56a2));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        prop.AsArray.Add(LPCValueFactory.Create(2));
        entry.AsMapping.Add("level", LPCValueFactory.Create(15));
        entry.AsMapping.Add("prop", prop);
        // Overwriting pending here drops any milestone still pending from the step above.
        pending = entry;
        // 0x10 is 16, so milestone 15 stays in order only for skill_level 15 or below; higher
        // levels defer it past tier 16.
        if ((skill_level < 0x10) && (pending != null))
        {
            entries.Add(pending);
            pending = null;
        }
        prop = LPCValueFactory.CreateArray();
        entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(0x19));
        // Example: skill_level 18 gives (18 - 15) * 40 = 120.
        if (skill_level > 15)
        {
            prop.AsArray.Add(LPCValueFactory.Create((skill_level - 15) * 40));
        }
        else
        {
            prop.AsArray.Add(LPCValueFactory.Create("?"));
        }
        entry.AsMapping.Add("level", LPCValueFactory.Create(0x10));
        entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        // The same rule one step on: milestone 15 follows tier 16 for skill_level 16 to 19 and is
        // lost from 20 upward, when pending is overwritten.
        if ((skill_level < 20) && (pending != null))
        {
            entries.Add(pending);
            pending = null;
        }
        prop = LPCValueFactory.CreateArray();
        entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(0x1255));
        prop.AsArray.Add(LPCValueFactory.Create(200));
        prop.AsArray.Add(LPCValueFactory.Create(0x56a2));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        prop.AsArray.Add(LPCValueFactory.Create(3));
        entry.AsMapping.Add("level", LPCValueFactory.Create(20));
        entry.AsMapping.Add("prop", prop);
        pending = entry;
        // 0x15 is 21, so milestone 20 is placed in order for skill_level 20 or below.
        if ((skill_level < 0x15) && (pending != null))
        {
            entries.Add(pending);
            pending = null;
        }
        prop = LPCValueFactory.CreateArray();
        entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(0xb31));
        if (skill_level > 20)
        {
            prop.AsArray.Add(LPCValueFactory.Create((skill_level - 20) * 30));
        }
        else
        {
            prop.AsArray.Add(LPCValueFactory.Create("?"));
        }
        entry.AsMapping.Add("level", LPCValueFactory.Create(0x15));
        entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        // 0x19 is 25: milestone 20 follows tier 21 for skill_level 21 to 24 and is dropped from 25
        // upward.
        if ((skill_level < 0x19) && (pending != null))
        {
            entries.Add(pending);
            pending = null;
        }
        prop = LPCValueFactory.CreateArray();
        entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(0x1255));
        prop.AsArray.Add(LPCValueFactory.Create(200));
        prop.AsArray.Add(LPCValueFactory.Create(0x56a2));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        prop.AsArray.Add(LPCValueFactory.Create(4));
        entry.AsMapping.Add("level", LPCValueFactory.Create(0x19));
        entry.AsMapping.Add("prop", prop);
        pending = entry;
        // 0x1a is 26, so milestone 25 is placed in order for skill_level 25 or below.
        if ((skill_level < 0x1a) && (pending != null))
        {
            entries.Add(pending);
            pending = null;
        }
        prop = LPCValueFactory.CreateArray();
        entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(0xaeb));
        // 0x19 is 25, so skill_level 27 gives 2 * 30 = 60.
        if (skill_level > 0x19)
        {
            prop.AsArray.Add(LPCValueFactory.Create((skill_level - 0x19) * 30));
        }
        else
        {
            prop.AsArray.Add(LPCValueFactory.Create("?"));
        }
        entry.AsMapping.Add("level", LPCValueFactory.Create(0x1a));
        entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        // Milestone 25 follows tier 26 for skill_level 26 to 29 and is dropped from 30 upward.
        if ((skill_level < 30) && (pending != null))
        {
            entries.Add(pending);
            pending = null;
        }
        prop = LPCValueFactory.CreateArray();
        entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(0x1255));
        prop.AsArray.Add(LPCValueFactory.Create(200));
        prop.AsArray.Add(LPCValueFactory.Create(0x56a2));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        prop.AsArray.Add(LPCValueFactory.Create(5));
        entry.AsMapping.Add("level", LPCValueFactory.Create(30));
        entry.AsMapping.Add("prop", prop);
        pending = entry;
        // 0x1f is 31, so milestone 30 is placed in order for skill_level 30 or below.
        if ((skill_level < 0x1f) && (pending != null))
        {
            entries.Add(pending);
            pending = null;
        }
        prop = LPCValueFactory.CreateArray();
        entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(0xafb));
        if (skill_level > 30)
        {
            // This tier scales far faster than the others: skill_level 32 gives 2 * 600 = 1200.
            prop.AsArray.Add(LPCValueFactory.Create((skill_level - 30) * 600));
        }
        else
        {
            prop.AsArray.Add(LPCValueFactory.Create("?"));
        }
        entry.AsMapping.Add("level", LPCValueFactory.Create(0x1f));
        entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        // 0x23 is 35: milestone 30 follows tier 31 for skill_level 31 to 34. For 35 and above
        // nothing reads pending again, so milestone 30 never appears.
        if ((skill_level < 0x23) && (pending != null))
        {
            entries.Add(pending);
            pending = null;
        }
        prop = LPCValueFactory.CreateArray();
        entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(0x1255));
        prop.AsArray.Add(LPCValueFactory.Create(200));
        prop.AsArray.Add(LPCValueFactory.Create(0x56a2));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        prop.AsArray.Add(LPCValueFactory.Create(6));
        entry.AsMapping.Add("level", LPCValueFactory.Create(0x23));
        entry.AsMapping.Add("prop", prop);
        // Milestone 35 bypasses pending and is appended unconditionally, so it is always the last
        // entry whatever the skill level.
        entries.Add(entry);
        return result;
    }

    /// <summary>
    /// Returns six mappings in id order 1 to 6, with gem thresholds 50, 150, 300, 500, 1000 and
    /// 2000, so array index equals id minus 1. Each mapping has id, gemNum, the same icon string
    /// and a desc built from localized strings.
    /// </summary>
    private static object CALC_CRYSTAL_GIFT_ACTIVITY_REWARD()
    {
        LPCValue rewards = LPCValueFactory.CreateArray();


        // 获取水晶累计数
        int sumCrystal = ME.user.Query<int>("crystal_gift_gem");

        // These locals are reused by every tier. Each tier block reassigns all of them before
        // reading them, so no value carries over from the previous tier.
        bool finished;
        int bonus;
        bool noBonus;
        string desc;
        LPCValue data;

        // The tier id and its gem threshold are passed together, while the bonus is looked up by
        // id alone. A bonus of zero or below counts as no bonus.
        finished = ActivityM.GetCrystalGiftFinished(1, 50);
        bonus = ActivityM.GetCrystalGiftBonus(1);
        noBonus = bonus <= 0;

        // desc restarts empty for each tier. The four branches cover every finished/noBonus
        // combination, so exactly one runs and desc always receives five strings.
        desc = string.Empty;
        if (!finished && !noBonus)
        {
            // The bonus fills the first format string and the shared crystal total fills the
            // second; the other three are appended as they are. Nothing separates the pieces, so
            // any spacing or line breaks must come from the localized text itself.
            desc += string.Format(L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_1, bonus);
            desc += string.Format(L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_2, sumCrystal);
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_3;
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_4;
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_5;
        }
        else if (!finished && noBonus)
        {
            // In the no-bonus branches only sumCrystal is formatted in; bonus is never shown.
            desc = desc + L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_6;
            desc += string.Format(L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_7, sumCrystal);
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_8;
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_9;
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_10;
        }
        else if (finished && !noBonus)
        {
            // The finished branches use their own string set, so a completed tier reads
            // differently from an open one with the same bonus.
            desc += string.Format(L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_11, bonus);
            desc += string.Format(L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_12, sumCrystal);
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_13;
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_14;
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_15;
        }
        else if (noBonus)
        {
            // Execution arrives here only when finished and noBonus are both true, because the
            // earlier tests have taken every other combination.
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_16;
            desc += string.Format(L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_17, sumCrystal);
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_18;
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_19;
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_20;
        }

        // The mapping is built only after desc is complete, then appended; this append order is
        // what keeps the array in id order.
        data = LPCValueFactory.CreateMapping();
        data.AsMapping.Add("id", LPCValueFactory.Create(1));
        data.AsMapping.Add("gemNum", LPCValueFactory.Create(50));
        data.AsMapping.Add("icon", LPCValueFactory.Create("60021"));
        data.AsMapping.Add("desc", LPCValueFactory.Create(desc));
        rewards.AsArray.Add(data);



        // Tier 2 repeats the tier 1 logic with threshold 150 and localized strings 21 to 40. Each
        // later tier shifts the string block by twenty, so adding a tier means adding a matching
        // block of twenty strings.
        finished = ActivityM.GetCrystalGiftFinished(2, 150);
        bonus = ActivityM.GetCrystalGiftBonus(2);
        noBonus = bonus <= 0;

        desc = string.Empty;
        // Same branch order as tier 1: open with bonus, open without bonus, finished with bonus,
        // finished without bonus.
        if (!finished && !noBonus)
        {
            desc += string.Format(L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_21, bonus);
            desc += string.Format(L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_22, sumCrystal);
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_23;
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_24;
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_25;
        }
        else if (!finished && noBonus)
        {
            desc = desc + L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_26;
            desc += string.Format(L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_27, sumCrystal);
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_28;
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_29;
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_30;
        }
        else if (finished && !noBonus)
        {
            desc += string.Format(L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_31, bonus);
            desc += string.Format(L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_32, sumCrystal);
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_33;
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_34;
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_35;
        }
        else if (noBonus)
        {
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_36;
            desc += string.Format(L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_37, sumCrystal);
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_38;
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_39;
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_40;
        }

        data = LPCValueFactory.CreateMapping();
        data.AsMapping.Add("id", LPCValueFactory.Create(2));
        data.AsMapping.Add("gemNum", LPCValueFactory.Create(150));
        data.AsMapping.Add("icon", LPCValueFactory.Create("60021"));
        data.AsMapping.Add("desc", LPCValueFactory.Create(desc));
        rewards.AsArray.Add(data);



        // Tier 3 uses threshold 300 and strings 41 to 60.
        finished = ActivityM.GetCrystalGiftFinished(3, 300);
        bonus = ActivityM.GetCrystalGiftBonus(3);
        noBonus = bonus <= 0;

        desc = string.Empty;
        if (!finished && !noBonus)
        {
            desc += string.Format(L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_41, bonus);
            desc += string.Format(L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_42, sumCrystal);
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_43;
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_44;
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_45;
        }
        else if (!finished && noBonus)
        {
            desc = desc + L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_46;
            desc += string.Format(L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_47, sumCrystal);
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_48;
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_49;
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_50;
        }
        else if (finished && !noBonus)
        {
            desc += string.Format(L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_51, bonus);
            desc += string.Format(L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_52, sumCrystal);
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_53;
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_54;
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_55;
        }
        else if (noBonus)
        {
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_56;
            desc += string.Format(L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_57, sumCrystal);
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_58;
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_59;
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_60;
        }

        data = LPCValueFactory.CreateMapping();
        data.AsMapping.Add("id", LPCValueFactory.Create(3));
        data.AsMapping.Add("gemNum", LPCValueFactory.Create(300));
        data.AsMapping.Add("icon", LPCValueFactory.Create("60021"));
        data.AsMapping.Add("desc", LPCValueFactory.Create(desc));
        rewards.AsArray.Add(data);




        // Tier 4 uses threshold 500 and strings 61 to 80.
        finished = ActivityM.GetCrystalGiftFinished(4, 500);
        bonus = ActivityM.GetCrystalGiftBonus(4);
        noBonus = bonus <= 0;

        desc = string.Empty;
        if (!finished && !noBonus)
        {
            desc += string.Format(L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_61, bonus);
            desc += string.Format(L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_62, sumCrystal);
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_63;
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_64;
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_65;
        }
        else if (!finished && noBonus)
        {
            desc = desc + L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_66;
            desc += string.Format(L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_67, sumCrystal);
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_68;
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_69;
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_70;
        }
        else if (finished && !noBonus)
        {
            desc += string.Format(L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_71, bonus);
            desc += string.Format(L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_72, sumCrystal);
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_73;
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_74;
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_75;
        }
        else if (noBonus)
        {
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_76;
            desc += string.Format(L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_77, sumCrystal);
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_78;
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_79;
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_80;
        }

        data = LPCValueFactory.CreateMapping();
        data.AsMapping.Add("id", LPCValueFactory.Create(4));
        data.AsMapping.Add("gemNum", LPCValueFactory.Create(500));
        data.AsMapping.Add("icon", LPCValueFactory.Create("60021"));
        data.AsMapping.Add("desc", LPCValueFactory.Create(desc));
        rewards.AsArray.Add(data);



        // Tier 5 uses threshold 1000 and strings 81 to 100.
        finished = ActivityM.GetCrystalGiftFinished(5, 1000);
        bonus = ActivityM.GetCrystalGiftBonus(5);
        noBonus = bonus <= 0;

        desc = string.Empty;
        if (!finished && !noBonus)
        {
            desc += string.Format(L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_81, bonus);
            desc += string.Format(L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_82, sumCrystal);
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_83;
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_84;
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_85;
        }
        else if (!finished && noBonus)
        {
            desc = desc + L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_86;
            desc += string.Format(L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_87, sumCrystal);
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_88;
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_89;
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_90;
        }
        else if (finished && !noBonus)
        {
            desc += string.Format(L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_91, bonus);
            desc += string.Format(L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_92, sumCrystal);
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_93;
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_94;
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_95;
        }
        else if (noBonus)
        {
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_96;
            desc += string.Format(L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_97, sumCrystal);
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_98;
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_99;
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_100;
        }

        data = LPCValueFactory.CreateMapping();
        data.AsMapping.Add("id", LPCValueFactory.Create(5));
        data.AsMapping.Add("gemNum", LPCValueFactory.Create(1000));
        data.AsMapping.Add("icon", LPCValueFactory.Create("60021"));
        data.AsMapping.Add("desc", LPCValueFactory.Create(desc));
        rewards.AsArray.Add(data);



        // Tier 6 uses threshold 2000 and strings 101 to 120, the last block.
        finished = ActivityM.GetCrystalGiftFinished(6, 2000);
        bonus = ActivityM.GetCrystalGiftBonus(6);
        noBonus = bonus <= 0;

        desc = string.Empty;
        if (!finished && !noBonus)
        {
            desc += string.Format(L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_101, bonus);
            desc += string.Format(L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_102, sumCrystal);
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_103;
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_104;
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_105;
        }
        else if (!finished && noBonus)
        {
            desc = desc + L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_106;
            desc += string.Format(L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_107, sumCrystal);
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_108;
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_109;
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_110;
        }
        else if (finished && !noBonus)
        {
            desc += string.Format(L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_111, bonus);
            desc += string.Format(L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_112, sumCrystal);
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_113;
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_114;
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_115;
        }
        else if (noBonus)
        {
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_116;
            desc += string.Format(L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_117, sumCrystal);
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_118;
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_119;
            desc += L.CALC_CRYSTAL_GIFT_ACTIVITY_REWARD_120;
        }

        data = LPCValueFactory.CreateMapping();
        data.AsMapping.Add("id", LPCValueFactory.Create(6));
        data.AsMapping.Add("gemNum", LPCValueFactory.Create(2000));
        data.AsMapping.Add("icon", LPCValueFactory.Create("60021"));
        data.AsMapping.Add("desc", LPCValueFactory.Create(desc));
        rewards.AsArray.Add(data);

        // The array always holds exactly six tiers whatever the activity state; only each desc
        // varies with completion, bonus and the crystal total.
        return rewards;
    }

}
