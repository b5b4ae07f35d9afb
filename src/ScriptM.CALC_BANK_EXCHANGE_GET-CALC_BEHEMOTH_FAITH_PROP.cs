/*
 * Static game formulas on the partial ScriptM class turn integer inputs into either a boxed int or
 * a nested LPC structure built with LPCValueFactory. The bank-exchange methods read values from
 * fixed tiers or tables. The talent methods wrap a clamped level in a one-pair effect list. The
 * skill-prop methods build an ordered list of level-tagged mappings, and each pending lock entry
 * is placed according to the current skill level. The faith methods add up per-level rates of a
 * max-HP figure taken from another formula and report how many thresholds have been reached. No
 * state is shared between calls: each call builds fresh values and returns them.
 */
using Logic.LPC;
using System;
using System.Collections.Generic;
using System.Linq;

public partial class ScriptM
{
    //CALC_BANK_EXCHANGE_GET
    static object CALC_BANK_EXCHANGE_GET(int iCurNum, int iPlayerLv)
    {
        // Picks a base from iCurNum's tier and adds 100 for each player level above 1. Each tier's
        // upper bound is inclusive, so 5 falls in the first tier and 6 in the second. Any iCurNum
        // of 5 or less, negatives included, takes the 40000 base. Example: iCurNum 12 with
        // iPlayerLv 30 gives 60000 + 29 * 100 = 62900, returned boxed as object.
        int value = 0;

        if (iCurNum <= 5)
        {
            value = 40000 + (iPlayerLv - 1) * 100;
        }
        else if (iCurNum > 5 && iCurNum <= 10)
        {
            value = 50000 + (iPlayerLv - 1) * 100;
        }
        else if (iCurNum > 10 && iCurNum <= 20)
        {
            value = 60000 + (iPlayerLv - 1) * 100;
        }
        else if (iCurNum > 20 && iCurNum <= 25)
        {
            value = 70000 + (iPlayerLv - 1) * 100;
        }
        else if (iCurNum > 25 && iCurNum <= 40)
        {
            value = 80000 + (iPlayerLv - 1) * 100;
        }
        else if (iCurNum > 40 && iCurNum <= 50)
        {
            value = 90000 + (iPlayerLv - 1) * 100;
        }
        else if (iCurNum > 50 && iCurNum <= 75)
        {
            value = 100000 + (iPlayerLv - 1) * 100;
        }
        else if (iCurNum > 75 && iCurNum <= 100)
        {
            value = 110000 + (iPlayerLv - 1) * 100;
        }
        else
        {
            // Reached for any iCurNum above 100, with no upper cap, so 500 gets the same 120000
            // base as 101.
            value = 120000 + (iPlayerLv - 1) * 100;
        }

        return value;
    }

    //CALC_BANK_EXCHANGE_VIPNUM
    static object CALC_BANK_EXCHANGE_VIPNUM(int iVipLv)
    {
        // Maps a VIP level to a count through a fixed table, for example VIP 4 gives 25. Any level
        // outside 0 to 10, negative ones included, matches no case and returns the initial 0.
        int value = 0;

        switch (iVipLv)
        {
            case 0:
                value = 1;
                break;
            case 1:
                value = 5;
                break;
            case 2:
                value = 10;
                break;
            case 3:
                value = 20;
                break;
            case 4:
                value = 25;
                break;
            case 5:
                value = 30;
                break;
            case 6:
                value = 40;
                break;
            case 7:
                value = 50;
                break;
            case 8:
                value = 75;
                break;
            case 9:
                value = 100;
                break;
            case 10:
                value = 200;
                break;
        }

        return value;
    }

    //CALC_BASIC_EFFECT_INTELLIGENCE_TALENT
    static object CALC_BASIC_EFFECT_INTELLIGENCE_TALENT(int level, int user_level)
    {
        // Returns a list holding one [code, level] pair, with 6 as the code. The four talent
        // methods differ only in that first element (5, 6, 7 or 8).
        LPCValue result = LPCValueFactory.CreateArray();
        // Clamps level into 0..99 before it is stored, so -3 is stored as 0 and 150 as 99.
        level = Math.Min(99, Math.Max(0, level));
        LPCValue effect = LPCValueFactory.CreateArray();
        effect.AsArray.Add(LPCValueFactory.Create(6));
        effect.AsArray.Add(LPCValueFactory.Create(level));
        result.AsArray.Add(effect);
        return result;
    }

    //CALC_BASIC_EFFECT_PHYSIQUE_TALENT
    static object CALC_BASIC_EFFECT_PHYSIQUE_TALENT(int level, int user_level)
    {
        // Same single-pair shape as the intelligence talent, with 8 as the pair's first element
        // and the same 0..99 clamp.
        LPCValue result = LPCValueFactory.CreateArray();
        level = Math.Min(99, Math.Max(0, level));
        LPCValue effect = LPCValueFactory.CreateArray();
        effect.AsArray.Add(LPCValueFactory.Create(8));
        effect.AsArray.Add(LPCValueFactory.Create(level));
        result.AsArray.Add(effect);
        return result;
    }

    //CALC_BASIC_EFFECT_POWER_TALENT
    static object CALC_BASIC_EFFECT_POWER_TALENT(int level, int user_level)
    {
        // Same single-pair shape, with 5 as the pair's first element and the level clamped to
        // 0..99.
        LPCValue result = LPCValueFactory.CreateArray();
        level = Math.Min(99, Math.Max(0, level));
        LPCValue effect = LPCValueFactory.CreateArray();
        effect.AsArray.Add(LPCValueFactory.Create(5));
        effect.AsArray.Add(LPCValueFactory.Create(level));
        result.AsArray.Add(effect);
        return result;
    }

    //CALC_BASIC_EFFECT_QUICK_TALENT
    static object CALC_BASIC_EFFECT_QUICK_TALENT(int level, int user_level)
    {
        // Same single-pair shape, with 7 as the pair's first element and the level clamped to
        // 0..99.
        LPCValue result = LPCValueFactory.CreateArray();
        level = Math.Min(99, Math.Max(0, level));
        LPCValue effect = LPCValueFactory.CreateArray();
        effect.AsArray.Add(LPCValueFactory.Create(7));
        effect.AsArray.Add(LPCValueFactory.Create(level));
        result.AsArray.Add(effect);
        return result;
    }

    //CALC_BBOF_ABSK_PROP
    static object CALC_BBOF_ABSK_PROP(int skill_level)
    {
        // Holds the most recently built lock entry that has not yet been appended, and is null
        // when none is pending. The method returns an ordered list of mappings, each with a
        // "level" key and a "prop" array. Regular entries at levels 1, 6, 11, 16, 21 and 26 hold a
        // code and a value scaled by the skill levels past the entry's start. Lock entries at 10,
        // 15, 20, 25 and 30 hold a five-element prop and pass through this variable.
        LPCValue skillLock = null;
        LPCValue lockSkillProp = LPCValueFactory.CreateArray();
        LPCArray lockSkillPropArray = lockSkillProp.AsArray;
        LPCValue lockSkillData = null;

        lockSkillData = LPCValueFactory.CreateArray();
        LPCValue skillData = LPCValueFactory.CreateMapping();
        lockSkillData.AsArray.Add(LPCValueFactory.Create(520));
        // Scales as skill_level * 40, so skill 3 stores 120. At 0 or below the value slot holds
        // the string "?" instead of a number.
        if (skill_level > 0)
            lockSkillData.AsArray.Add(LPCValueFactory.Create(skill_level * 40));
        else
            lockSkillData.AsArray.Add(LPCValueFactory.Create("?"));
        skillData.AsMapping.Add("level", LPCValueFactory.Create(1));
        skillData.AsMapping.Add("prop", lockSkillData);
        lockSkillPropArray.Add(skillData);

        lockSkillData = LPCValueFactory.CreateArray();
        skillData = LPCValueFactory.CreateMapping();
        lockSkillData.AsArray.Add(LPCValueFactory.Create(527));
        // Only skill levels past 5 count here: skill 8 stores (8 - 5) * 40 = 120, and 5 or below
        // stores "?".
        if (skill_level > 5)
            lockSkillData.AsArray.Add(LPCValueFactory.Create((skill_level - 5) * 40));
        else
            lockSkillData.AsArray.Add(LPCValueFactory.Create("?"));
        skillData.AsMapping.Add("level", LPCValueFactory.Create(6));
        skillData.AsMapping.Add("prop", lockSkillData);
        lockSkillPropArray.Add(skillData);

        lockSkillData = LPCValueFactory.CreateArray();
        skillData = LPCValueFactory.CreateMapping();
        lockSkillData.AsArray.Add(LPCValueFactory.Create(4693));
        lockSkillData.AsArray.Add(LPCValueFactory.Create(200));
        lockSkillData.AsArray.Add(LPCValueFactory.Create(22182));
        lockSkillData.AsArray.Add(LPCValueFactory.Create(1));
        lockSkillData.AsArray.Add(LPCValueFactory.Create(1));
        skillData.AsMapping.Add("level", LPCValueFactory.Create(10));
        skillData.AsMapping.Add("prop", lockSkillData);
        // The level-10 lock is held instead of appended, so where it ends up depends on the
        // skill_level checks that follow.
        skillLock = skillData;

        // While skill_level is 10 or less, the lock goes in at once, ahead of the level-11 entry,
        // and the list stays in level order.
        if (skill_level < 11 && skillLock != null)
        {
            lockSkillPropArray.Add(skillLock);
            skillLock = null;
        }

        lockSkillData = LPCValueFactory.CreateArray();
        skillData = LPCValueFactory.CreateMapping();
        lockSkillData.AsArray.Add(LPCValueFactory.Create(25));
        if (skill_level > 10)
            lockSkillData.AsArray.Add(LPCValueFactory.Create((skill_level - 10) * 40));
        else
            lockSkillData.AsArray.Add(LPCValueFactory.Create("?"));
        skillData.AsMapping.Add("level", LPCValueFactory.Create(11));
        skillData.AsMapping.Add("prop", lockSkillData);
        lockSkillPropArray.Add(skillData);

        // A lock still pending here means skill_level is 11 or more. For 11 to 14 it is placed
        // after the level-11 entry. From 15 on it stays pending until the level-15 lock replaces
        // it below, so it never reaches the list.
        if (skill_level < 15 && skillLock != null)
        {
            lockSkillPropArray.Add(skillLock);
            skillLock = null;
        }

        lockSkillData = LPCValueFactory.CreateArray();
        skillData = LPCValueFactory.CreateMapping();
        lockSkillData.AsArray.Add(LPCValueFactory.Create(4693));
        lockSkillData.AsArray.Add(LPCValueFactory.Create(200));
        lockSkillData.AsArray.Add(LPCValueFactory.Create(22182));
        lockSkillData.AsArray.Add(LPCValueFactory.Create(1));
        lockSkillData.AsArray.Add(LPCValueFactory.Create(2));
        skillData.AsMapping.Add("level", LPCValueFactory.Create(15));
        skillData.AsMapping.Add("prop", lockSkillData);
        // Replaces any lock still pending. The same three outcomes (placed now, placed after the
        // next regular entry, or replaced) repeat for the locks at 15, 20 and 25. Their cut-offs
        // are 16/20, 21/25 and 26/30.
        skillLock = skillData;

        if (skill_level < 16 && skillLock != null)
        {
            lockSkillPropArray.Add(skillLock);
            skillLock = null;
        }

        lockSkillData = LPCValueFactory.CreateArray();
        skillData = LPCValueFactory.CreateMapping();
        lockSkillData.AsArray.Add(LPCValueFactory.Create(13));
        if (skill_level > 15)
            lockSkillData.AsArray.Add(LPCValueFactory.Create((skill_level - 15) * 40));
        else
            lockSkillData.AsArray.Add(LPCValueFactory.Create("?"));
        skillData.AsMapping.Add("level", LPCValueFactory.Create(16));
        skillData.AsMapping.Add("prop", lockSkillData);
        lockSkillPropArray.Add(skillData);

        if (skill_level < 20 && skillLock != null)
        {
            lockSkillPropArray.Add(skillLock);
            skillLock = null;
        }

        lockSkillData = LPCValueFactory.CreateArray();
        skillData = LPCValueFactory.CreateMapping();
        lockSkillData.AsArray.Add(LPCValueFactory.Create(4693));
        lockSkillData.AsArray.Add(LPCValueFactory.Create(200));
        lockSkillData.AsArray.Add(LPCValueFactory.Create(22182));
        lockSkillData.AsArray.Add(LPCValueFactory.Create(1));
        lockSkillData.AsArray.Add(LPCValueFactory.Create(3));
        skillData.AsMapping.Add("level", LPCValueFactory.Create(20));
        skillData.AsMapping.Add("prop", lockSkillData);
        skillLock = skillData;

        if (skill_level < 21 && skillLock != null)
        {
            lockSkillPropArray.Add(skillLock);
            skillLock = null;
        }

        lockSkillData = LPCValueFactory.CreateArray();
        skillData = LPCValueFactory.CreateMapping();
        // This entry scales by 30 per level past 20, not the 40 the other regular entries use.
        // Skill 23 stores 90.
        lockSkillData.AsArray.Add(LPCValueFactory.Create(2865));
        if (skill_level > 20)
            lockSkillData.AsArray.Add(LPCValueFactory.Create((skill_level - 20) * 30));
        else
            lockSkillData.AsArray.Add(LPCValueFactory.Create("?"));
        skillData.AsMapping.Add("level", LPCValueFactory.Create(21));
        skillData.AsMapping.Add("prop", lockSkillData);
        lockSkillPropArray.Add(skillData);

        if (skill_level < 25 && skillLock != null)
        {
            lockSkillPropArray.Add(skillLock);
            skillLock = null;
        }

        lockSkillData = LPCValueFactory.CreateArray();
        skillData = LPCValueFactory.CreateMapping();
        lockSkillData.AsArray.Add(LPCValueFactory.Create(4693));
        lockSkillData.AsArray.Add(LPCValueFactory.Create(200));
        lockSkillData.AsArray.Add(LPCValueFactory.Create(22182));
        lockSkillData.AsArray.Add(LPCValueFactory.Create(1));
        lockSkillData.AsArray.Add(LPCValueFactory.Create(4));
        skillData.AsMapping.Add("level", LPCValueFactory.Create(25));
        skillData.AsMapping.Add("prop", lockSkillData);
        skillLock = skillData;

        if (skill_level < 26 && skillLock != null)
        {
            lockSkillPropArray.Add(skillLock);
            skillLock = null;
        }

        lockSkillData = LPCValueFactory.CreateArray();
        skillData = LPCValueFactory.CreateMapping();
        lockSkillData.AsArray.Add(LPCValueFactory.Create(2795));
        if (skill_level > 25)
            lockSkillData.AsArray.Add(LPCValueFactory.Create((skill_level - 25) * 40));
        else
            lockSkillData.AsArray.Add(LPCValueFactory.Create("?"));
        skillData.AsMapping.Add("level", LPCValueFactory.Create(26));
        skillData.AsMapping.Add("prop", lockSkillData);
        lockSkillPropArray.Add(skillData);

        if (skill_level < 30 && skillLock != null)
        {
            lockSkillPropArray.Add(skillLock);
            skillLock = null;
        }

        lockSkillData = LPCValueFactory.CreateArray();
        skillData = LPCValueFactory.CreateMapping();
        lockSkillData.AsArray.Add(LPCValueFactory.Create(4693));
        lockSkillData.AsArray.Add(LPCValueFactory.Create(200));
        lockSkillData.AsArray.Add(LPCValueFactory.Create(22182));
        lockSkillData.AsArray.Add(LPCValueFactory.Create(1));
        lockSkillData.AsArray.Add(LPCValueFactory.Create(5));
        skillData.AsMapping.Add("level", LPCValueFactory.Create(30));
        skillData.AsMapping.Add("prop", lockSkillData);
        // The level-30 lock is appended unconditionally, so it is always the last element whatever
        // skill_level is.
        lockSkillPropArray.Add(skillData);

        // Worked order for skill_level 12: levels 1 (480), 6 (280), 11 (80), the level-10 lock,
        // 15, 16 ("?"), 20, 21, 25, 26, 30. For skill_level 16 the level-10 lock is absent, the
        // level-16 entry holds 40, and the level-15 lock follows it.
        return lockSkillProp;
    }

    //CALC_BEAMON_BEAST_PROP
    static object CALC_BEAMON_BEAST_PROP(int skill_level)
    {
        // Same layout and lock-placement rules as CALC_BBOF_ABSK_PROP, with different codes in the
        // regular entries and 22112 as the third element of each lock prop. The per-level
        // multipliers for the regular entries at 1, 6, 11, 16, 21 and 26 are 30, 20, 50, 30, 30
        // and 40.
        LPCValue skillLock = null;
        LPCValue lockSkillProp = LPCValueFactory.CreateArray();
        LPCArray lockSkillPropArray = lockSkillProp.AsArray;
        LPCValue lockSkillData = null;

        lockSkillData = LPCValueFactory.CreateArray();
        LPCValue skillData = LPCValueFactory.CreateMapping();
        lockSkillData.AsArray.Add(LPCValueFactory.Create(520));
        if (skill_level > 0)
            lockSkillData.AsArray.Add(LPCValueFactory.Create(skill_level * 30));
        else
            lockSkillData.AsArray.Add(LPCValueFactory.Create("?"));
        skillData.AsMapping.Add("level", LPCValueFactory.Create(1));
        skillData.AsMapping.Add("prop", lockSkillData);
        lockSkillPropArray.Add(skillData);

        lockSkillData = LPCValueFactory.CreateArray();
        skillData = LPCValueFactory.CreateMapping();
        lockSkillData.AsArray.Add(LPCValueFactory.Create(2866));
        // Skill 9 stores (9 - 5) * 20 = 80, and 5 or below stores "?".
        if (skill_level > 5)
            lockSkillData.AsArray.Add(LPCValueFactory.Create((skill_level - 5) * 20));
        else
            lockSkillData.AsArray.Add(LPCValueFactory.Create("?"));
        skillData.AsMapping.Add("level", LPCValueFactory.Create(6));
        skillData.AsMapping.Add("prop", lockSkillData);
        lockSkillPropArray.Add(skillData);

        lockSkillData = LPCValueFactory.CreateArray();
        skillData = LPCValueFactory.CreateMapping();
        lockSkillData.AsArray.Add(LPCValueFactory.Create(4693));
        lockSkillData.AsArray.Add(LPCValueFactory.Create(200));
        lockSkillData.AsArray.Add(LPCValueFactory.Create(22112));
        lockSkillData.AsArray.Add(LPCValueFactory.Create(1));
        lockSkillData.AsArray.Add(LPCValueFactory.Create(1));
        skillData.AsMapping.Add("level", LPCValueFactory.Create(10));
        skillData.AsMapping.Add("prop", lockSkillData);
        // Held as pending; it is placed before the level-11 entry for skill 10 or less, after it
        // for 11 to 14, and otherwise replaced by the level-15 lock.
        skillLock = skillData;

        if (skill_level < 11 && skillLock != null)
        {
            lockSkillPropArray.Add(skillLock);
            skillLock = null;
        }

        lockSkillData = LPCValueFactory.CreateArray();
        skillData = LPCValueFactory.CreateMapping();
        lockSkillData.AsArray.Add(LPCValueFactory.Create(25));
        // Skill 13 stores (13 - 10) * 50 = 150.
        if (skill_level > 10)
            lockSkillData.AsArray.Add(LPCValueFactory.Create((skill_level - 10) * 50));
        else
            lockSkillData.AsArray.Add(LPCValueFactory.Create("?"));
        skillData.AsMapping.Add("level", LPCValueFactory.Create(11));
        skillData.AsMapping.Add("prop", lockSkillData);
        lockSkillPropArray.Add(skillData);

        if (skill_level < 15 && skillLock != null)
        {
            lockSkillPropArray.Add(skillLock);
            skillLock = null;
        }

        lockSkillData = LPCValueFactory.CreateArray();
        skillData = LPCValueFactory.CreateMapping();
        lockSkillData.AsArray.Add(LPCValueFactory.Create(4693));
        lockSkillData.AsArray.Add(LPCValueFactory.Create(200));
        lockSkillData.AsArray.Add(LPCValueFactory.Create(22112));
        lockSkillData.AsArray.Add(LPCValueFactory.Create(1));
        lockSkillData.AsArray.Add(LPCValueFactory.Create(2));
        skillData.AsMapping.Add("level", LPCValueFactory.Create(15));
        skillData.AsMapping.Add("prop", lockSkillData);
        skillLock = skillData;

        if (skill_level < 16 && skillLock != null)
        {
            lockSkillPropArray.Add(skillLock);
            skillLock = null;
        }

        lockSkillData = LPCValueFactory.CreateArray();
        skillData = LPCValueFactory.CreateMapping();
        lockSkillData.AsArray.Add(LPCValueFactory.Create(495));
        if (skill_level > 15)
            lockSkillData.AsArray.Add(LPCValueFactory.Create((skill_level - 15) * 30));
        else
            lockSkillData.AsArray.Add(LPCValueFactory.Create("?"));
        skillData.AsMapping.Add("level", LPCValueFactory.Create(16));
        skillData.AsMapping.Add("prop", lockSkillData);
        lockSkillPropArray.Add(skillData);

        // For skill_level 16 to 19 the pending level-15 lock is placed here, right after the
        // level-16 entry.
        if (skill_level < 20 && skillLock != null)
        {
            lockSkillPropArray.Add(skillLock);
            skillLock = null;
        }

        lockSkillData = LPCValueFactory.CreateArray();
        skillData = LPCValueFactory.CreateMapping();
        lockSkillData.AsArray.Add(LPCValueFactory.Create(4693));
        lockSkillData.AsArray.Add(LPCValueFactory.Create(200));
        lockSkillData.AsArray.Add(LPCValueFactory.Create(22112));
        lockSkillData.AsArray.Add(LPCValueFactory.Create(1));
        lockSkillData.AsArray.Add(LPCValueFactory.Create(3));
        skillData.AsMapping.Add("level", LPCValueFactory.Create(20));
        skillData.AsMapping.Add("prop", lockSkillData);
        skillLock = skillData;

        if (skill_level < 21 && skillLock != null)
        {
            lockSkillPropArray.Add(skillLock);
            skillLock = null;
        }

        lockSkillData = LPCValueFactory.CreateArray();
        skillData = LPCValueFactory.CreateMapping();
        lockSkillData.AsArray.Add(LPCValueFactory.Create(4500));
        if (skill_level > 20)
            lockSkillData.AsArray.Add(LPCValueFactory.Create((skill_level - 20) * 30));
        else
            lockSkillData.AsArray.Add(LPCValueFactory.Create("?"));
        skillData.AsMapping.Add("level", LPCValueFactory.Create(21));
        skillData.AsMapping.Add("prop", lockSkillData);
        lockSkillPropArray.Add(skillData);

        if (skill_level < 25 && skillLock != null)
        {
            lockSkillPropArray.Add(skillLock);
            skillLock = null;
        }

        lockSkillData = LPCValueFactory.CreateArray();
        skillData = LPCValueFactory.CreateMapping();
        lockSkillData.AsArray.Add(LPCValueFactory.Create(4693));
        lockSkillData.AsArray.Add(LPCValueFactory.Create(200));
        lockSkillData.AsArray.Add(LPCValueFactory.Create(22112));
        lockSkillData.AsArray.Add(LPCValueFactory.Create(1));
        lockSkillData.AsArray.Add(LPCValueFactory.Create(4));
        skillData.AsMapping.Add("level", LPCValueFactory.Create(25));
        skillData.AsMapping.Add("prop", lockSkillData);
        skillLock = skillData;

        if (skill_level < 26 && skillLock != null)
        {
            lockSkillPropArray.Add(skillLock);
            skillLock = null;
        }

        lockSkillData = LPCValueFactory.CreateArray();
        skillData = LPCValueFactory.CreateMapping();
        lockSkillData.AsArray.Add(LPCValueFactory.Create(2795));
        if (skill_level > 25)
            lockSkillData.AsArray.Add(LPCValueFactory.Create((skill_level - 25) * 40));
        else
            lockSkillData.AsArray.Add(LPCValueFactory.Create("?"));
        skillData.AsMapping.Add("level", LPCValueFactory.Create(26));
        skillData.AsMapping.Add("prop", lockSkillData);
        lockSkillPropArray.Add(skillData);

        if (skill_level < 30 && skillLock != null)
        {
            lockSkillPropArray.Add(skillLock);
            skillLock = null;
        }

        lockSkillData = LPCValueFactory.CreateArray();
        skillData = LPCValueFactory.CreateMapping();
        lockSkillData.AsArray.Add(LPCValueFactory.Create(4693));
        lockSkillData.AsArray.Add(LPCValueFactory.Create(200));
        lockSkillData.AsArray.Add(LPCValueFactory.Create(22112));
        lockSkillData.AsArray.Add(LPCValueFactory.Create(1));
        lockSkillData.AsArray.Add(LPCValueFactory.Create(5));
        skillData.AsMapping.Add("level", LPCValueFactory.Create(30));
        skillData.AsMapping.Add("prop", lockSkillData);
        lockSkillPropArray.Add(skillData);

        // Worked order for skill_level 20: levels 1 (600), 6 (300), 11 (500), 16 (150), 20, 21
        // ("?"), 25, 26 ("?"), 30. The level-10 and level-15 locks do not appear because each was
        // replaced while still pending.
        return lockSkillProp;

    }


    //CALC_BEELZUBUB_FAITH_PROP
    static object CALC_BEELZUBUB_FAITH_PROP(int level)
    {
        // Returns a list of six slots: two HP-scaled pairs, the reached counts for two threshold
        // lists, and the next threshold in each list. A slot with nothing to report gets an empty
        // array, so every slot keeps its index.
        LPCValue result = LPCValueFactory.CreateArray();

        // Takes an int from Formula with the name CALC_LEVEL_MAX_HP and argument 60, and uses it
        // as the base that every rate below multiplies.
        int maxhp = Formula<int>("CALC_LEVEL_MAX_HP", 60);

        // Per-level rates, one for each band of ten faith levels. Index 0 serves loop steps 0 to
        // 9, index 1 serves steps 10 to 19, and so on.
        List<float> ties = new List<float> { 0.008f, 0.009f, 0.010f, 0.011f, 0.012f };
        List<float> ies = new List<float> { 0.015f, 0.015f, 0.015f, 0.015f, 0.015f };

        // Ascending threshold levels: totes has three and eites ten. The counts below record how
        // many of each have been reached.
        List<int> totes = new List<int> { 15, 30, 45 };
        List<int> eites = new List<int> { 5, 10, 15, 20, 25, 30, 35, 40, 45, 50 };

        float tie = 0;
        float ie = 0;

        // Adds one rate per level, choosing the band by i / 10. With maxhp 1000 and level 12 this
        // is ten steps of 8 plus two of 9, about 98 before the int cast below truncates it.
        for (var i = 0; i < level; i++)
        {
            int faith_level = i / 10;
            tie += maxhp * ties[faith_level];
            ie += maxhp * ies[faith_level];
        }

        // Level 0 skips the loop, so the first rate is applied once here instead, and level 0
        // reports the same sums as level 1.
        if (level == 0)
        {
            tie = maxhp * ties[0];
            ie = maxhp * ies[0];
        }

        int tote_count = 0;
        // Counts the thresholds at or below level. Because the lists ascend, the count is also the
        // index of the first threshold not yet reached. Level 17 gives tote_count 1 and eite_count
        // 3.
        for (var i = 0; i < totes.Count; ++i)
        {
            if (level >= totes[i])
                tote_count++;
        }

        int eite_count = 0;
        for (var i = 0; i < eites.Count; ++i)
        {
            if (level >= eites[i])
                eite_count++;
        }


        LPCValue data = LPCValueFactory.CreateArray();
        data.AsArray.Add(LPCValueFactory.Create(2775));
        // The (int) cast truncates toward zero, dropping the float's fractional part.
        data.AsArray.Add(LPCValueFactory.Create((int)tie));
        result.AsArray.Add(data);

        data = LPCValueFactory.CreateArray();
        data.AsArray.Add(LPCValueFactory.Create(2981));
        data.AsArray.Add(LPCValueFactory.Create((int)ie));
        result.AsArray.Add(data);

        // Slot three: the reached tote count between two fixed codes, or an empty array while
        // level is below 15.
        if (tote_count != 0)
        {
            data = LPCValueFactory.CreateArray();
            data.AsArray.Add(LPCValueFactory.Create(639));
            data.AsArray.Add(LPCValueFactory.Create(tote_count));
            data.AsArray.Add(LPCValueFactory.Create(20552));
            result.AsArray.Add(data);
        }
        else
            result.AsArray.Add(LPCValueFactory.CreateArray());

        // Slot four: the reached eite count between two fixed codes, or an empty array while level
        // is below 5.
        if (eite_count != 0)
        {
            data = LPCValueFactory.CreateArray();
            data.AsArray.Add(LPCValueFactory.Create(4000));
            data.AsArray.Add(LPCValueFactory.Create(eite_count));
            data.AsArray.Add(LPCValueFactory.Create(23005));
            result.AsArray.Add(data);
        }
        else
            result.AsArray.Add(LPCValueFactory.CreateArray());

        // Slot five: while any eite threshold remains, it is reported as count + 1 with its level,
        // because eites[eite_count] is the first threshold above level. Level 17 gives count 4 at
        // level 20. From level 50 on, all ten are reached and the slot is empty.
        if (eite_count < eites.Count)
        {
            data = LPCValueFactory.CreateArray();
            data.AsArray.Add(LPCValueFactory.Create(4000));
            data.AsArray.Add(LPCValueFactory.Create(eite_count + 1));
            data.AsArray.Add(LPCValueFactory.Create(23005));
            data.AsArray.Add(LPCValueFactory.Create(eites[eite_count]));
            result.AsArray.Add(data);
        }
        else
            result.AsArray.Add(LPCValueFactory.CreateArray());

        // Slot six: the next tote threshold, stored with 1 as its count and the threshold level
        // last. Level 17 gives 30, and from level 45 on the slot is empty.
        if (tote_count < totes.Count)
        {
            data = LPCValueFactory.CreateArray();
            data.AsArray.Add(LPCValueFactory.Create(639));
            data.AsArray.Add(LPCValueFactory.Create(1));
            data.AsArray.Add(LPCValueFactory.Create(20552));

            data.AsArray.Add(LPCValueFactory.Create(totes[tote_count]));
            result.AsArray.Add(data);
        }
        else
            result.AsArray.Add(LPCValueFactory.CreateArray());
        return result;
    }

    //CALC_BEHEMOTH_FAITH_PROP
    static object CALC_BEHEMOTH_FAITH_PROP(int level)
    {
        // Same six-slot layout, accumulation and threshold counting as CALC_BEELZUBUB_FAITH_PROP,
        // with smaller rates and different codes in each slot.
        LPCValue result = LPCValueFactory.CreateArray();

        int maxhp = Formula<int>("CALC_LEVEL_MAX_HP", 60);

        List<float> ties = new List<float> { 0.0016f, 0.0018f, 0.0020f, 0.0022f, 0.0024f };
        List<float> ies = new List<float> { 0.0016f, 0.0018f, 0.0020f, 0.0022f, 0.0024f };

        List<int> totes = new List<int> { 15, 30, 45 };
        List<int> eites = new List<int> { 5, 10, 15, 20, 25, 30, 35, 40, 45, 50 };

        float tie = 0;
        float ie = 0;

        // Both rate lists are identical, so tie and ie always come out equal. With maxhp 1000 and
        // level 10, ten steps of 1.6 give about 16 each before truncation.
        for (var i = 0; i < level; i++)
        {
            int faith_level = i / 10;
            tie += maxhp * ties[faith_level];
            ie += maxhp * ies[faith_level];
        }

        if (level == 0)
        {
            tie = maxhp * ties[0];
            ie = maxhp * ies[0];
        }

        int tote_count = 0;
        for (var i = 0; i < totes.Count; ++i)
        {
            if (level >= totes[i])
                tote_count++;
        }

        int eite_count = 0;
        for (var i = 0; i < eites.Count; ++i)
        {
            if (level >= eites[i])
                eite_count++;
        }


        LPCValue data = LPCValueFactory.CreateArray();
        data.AsArray.Add(LPCValueFactory.Create(2789));
        data.AsArray.Add(LPCValueFactory.Create((int)tie));
        result.AsArray.Add(data);

        data = LPCValueFactory.CreateArray();
        data.AsArray.Add(LPCValueFactory.Create(2788));
        data.AsArray.Add(LPCValueFactory.Create((int)ie));
        result.AsArray.Add(data);

        // Uses 20524 as the trailing code where the Beelzebub version uses 20552; the count is
        // still the number of totes thresholds reached.
        if (tote_count != 0)
        {
            data = LPCValueFactory.CreateArray();
            data.AsArray.Add(LPCValueFactory.Create(639));
            data.AsArray.Add(LPCValueFactory.Create(tote_count));
            data.AsArray.Add(LPCValueFactory.Create(20524));
            result.AsArray.Add(data);
        }
        else
            result.AsArray.Add(LPCValueFactory.CreateArray());

        if (eite_count != 0)
        {
            data = LPCValueFactory.CreateArray();
            data.AsArray.Add(LPCValueFactory.Create(4000));
            data.AsArray.Add(LPCValueFactory.Create(eite_count));
            data.AsArray.Add(LPCValueFactory.Create(23010));
            result.AsArray.Add(data);
        }
        else
            result.AsArray.Add(LPCValueFactory.CreateArray());

        // As in CALC_BEELZUBUB_FAITH_PROP, this slot gives the next eite threshold as count + 1
        // with its level, here tagged 23010. At level 7 that is count 2 at level 10.
        if (eite_count < eites.Count)
        {
            data = LPCValueFactory.CreateArray();
            data.AsArray.Add(LPCValueFactory.Create(4000));
            data.AsArray.Add(LPCValueFactory.Create(eite_count + 1));
            data.AsArray.Add(LPCValueFactory.Create(23010));
            data.AsArray.Add(LPCValueFactory.Create(eites[eite_count]));
            result.AsArray.Add(data);
        }
        else
            result.AsArray.Add(LPCValueFactory.CreateArray());

        if (tote_count < totes.Count)
        {
            data = LPCValueFactory.CreateArray();
            data.AsArray.Add(LPCValueFactory.Create(639));
            data.AsArray.Add(LPCValueFactory.Create(1));
            data.AsArray.Add(LPCValueFactory.Create(20524));

            data.AsArray.Add(LPCValueFactory.Create(totes[tote_count]));
            result.AsArray.Add(data);
        }
        else
            result.AsArray.Add(LPCValueFactory.CreateArray());
        return result;
    }
}
