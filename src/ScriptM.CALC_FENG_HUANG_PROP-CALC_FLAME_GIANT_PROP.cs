/*
 * Builds skill property tables as LPC arrays and mappings. The three *_PROP methods take a skill
 * level and return an array of mappings, each holding a "level" threshold and a "prop" array. A
 * prop is either an id paired with a value scaled from skill_level ("?" until that threshold is
 * passed), or a five-element tier entry for levels 10, 15 and 20, which is held back and placed
 * according to skill_level. The CALC_FHOST_* methods clamp level to 0..99 and return two [id,
 * amount] pairs. Most of them scale the value of Formula<int>("CALC_LEVEL_MAX_HP", user_level) by
 * a banded rate. Nothing is shared between calls, and every call builds new arrays.
 */
using System;				// System namespace
using System.Diagnostics;	// Debugging routines
using System.IO;
using Logic;
using Logic.LPC;

public partial class ScriptM
{
    /// <summary>
    /// Traced orders of the "level" values in the result: skill_level 0..10 gives 1, 6, 10, 11, 15,
    /// 16, 20; 11..14 gives 1, 6, 11, 10, 15, 16, 20; 15 gives 1, 6, 11, 15, 16, 20; 16..19 gives
    /// 1, 6, 11, 16, 15, 20; 20 and above gives 1, 6, 11, 16, 20. The entries for 1, 6, 11, 16 and
    /// 20 appear in every case, and the 10 and 15 entries appear only in the cases listed.
    /// </summary>
    static object CALC_FENG_HUANG_PROP(int skill_level)
    {
        // Holds a tier mapping that has been built but not yet appended. It is set back to null
        // once appended, so each later check adds it at most once.
        LPCValue item = null;

        LPCValue p = LPCValueFactory.CreateArray();
        LPCArray root = p.AsArray;

        LPCValue sub;
        LPCValue submap;

        sub = LPCValueFactory.CreateArray();
        submap = LPCValueFactory.CreateMapping();

        // Value is skill_level * 50 once skill_level is at least 1, so skill_level 3 gives 150.
        // Zero or negative levels give the string "?", so the second slot may hold an int or a
        // string.
        sub.AsArray.Add(LPCValueFactory.Create(2772));
        if (skill_level > 0)
            sub.AsArray.Add(LPCValueFactory.Create(skill_level * 50));
        else
            sub.AsArray.Add(LPCValueFactory.Create("?"));

        submap.AsMapping.Add("level", LPCValueFactory.Create(1));
        submap.AsMapping.Add("prop", sub);

        root.Add(submap);

        sub = LPCValueFactory.CreateArray();
        submap = LPCValueFactory.CreateMapping();

        // Second slot is (skill_level - 5) * 30 above level 5, so skill_level 8 gives 90 and
        // skill_level 5 gives "?".
        sub.AsArray.Add(LPCValueFactory.Create(13));
        if (skill_level > 5)
            sub.AsArray.Add(LPCValueFactory.Create((skill_level - 5) * 30));
        else
            sub.AsArray.Add(LPCValueFactory.Create("?"));

        submap.AsMapping.Add("level", LPCValueFactory.Create(6));
        submap.AsMapping.Add("prop", sub);

        root.Add(submap);

        sub = LPCValueFactory.CreateArray();
        submap = LPCValueFactory.CreateMapping();

        sub.AsArray.Add(LPCValueFactory.Create(4693));
        sub.AsArray.Add(LPCValueFactory.Create(200));
        sub.AsArray.Add(LPCValueFactory.Create(22092));
        sub.AsArray.Add(LPCValueFactory.Create(1));
        sub.AsArray.Add(LPCValueFactory.Create(1));

        submap.AsMapping.Add("level", LPCValueFactory.Create(10));
        submap.AsMapping.Add("prop", sub);

        // The level-10 tier entry is only parked in item here. Where it lands depends on the
        // checks that follow.
        item = submap;

        // For skill_level 10 or below, the tier entry goes right after the level-6 entry, ahead of
        // the level-11 one.
        if (skill_level < 11 && item != null)
        {
            root.Add(item);
            item = null;
        }

        sub = LPCValueFactory.CreateArray();
        submap = LPCValueFactory.CreateMapping();

        // Second slot is (skill_level - 10) * 30, so skill_level 12 gives 60.
        sub.AsArray.Add(LPCValueFactory.Create(520));
        if (skill_level > 10)
            sub.AsArray.Add(LPCValueFactory.Create((skill_level - 10) * 30));
        else
            sub.AsArray.Add(LPCValueFactory.Create("?"));

        submap.AsMapping.Add("level", LPCValueFactory.Create(11));
        submap.AsMapping.Add("prop", sub);

        root.Add(submap);

        // For skill_level 11..14 the parked level-10 entry lands after the level-11 entry. At 15
        // or above it stays parked, and the assignment to item below replaces it, so it never
        // reaches root.
        if (skill_level < 15 && item != null)
        {
            root.Add(item);
            item = null;
        }

        sub = LPCValueFactory.CreateArray();
        submap = LPCValueFactory.CreateMapping();

        sub.AsArray.Add(LPCValueFactory.Create(4693));
        sub.AsArray.Add(LPCValueFactory.Create(200));
        sub.AsArray.Add(LPCValueFactory.Create(22092));
        sub.AsArray.Add(LPCValueFactory.Create(1));
        sub.AsArray.Add(LPCValueFactory.Create(2));

        submap.AsMapping.Add("level", LPCValueFactory.Create(15));
        submap.AsMapping.Add("prop", sub);

        // Overwrites item. Any level-10 entry still parked at this point is discarded.
        item = submap;

        // Only skill_level 15 or below reaches root here, placing the level-15 tier before the
        // level-16 entry. Levels 11..14 also pass, because the level-10 entry was cleared above.
        if (skill_level < 16 && item != null)
        {
            root.Add(item);
            item = null;
        }

        sub = LPCValueFactory.CreateArray();
        submap = LPCValueFactory.CreateMapping();

        // Second slot is (skill_level - 15) * 30, so skill_level 18 gives 90.
        sub.AsArray.Add(LPCValueFactory.Create(2978));
        if (skill_level > 15)
            sub.AsArray.Add(LPCValueFactory.Create((skill_level - 15) * 30));
        else
            sub.AsArray.Add(LPCValueFactory.Create("?"));

        submap.AsMapping.Add("level", LPCValueFactory.Create(16));
        submap.AsMapping.Add("prop", sub);

        root.Add(submap);

        // For skill_level 16..19 the level-15 entry lands after the level-16 entry. At 20 or above
        // it is never appended.
        if (skill_level < 20 && item != null)
        {
            root.Add(item);
            item = null;
        }

        sub = LPCValueFactory.CreateArray();
        submap = LPCValueFactory.CreateMapping();

        sub.AsArray.Add(LPCValueFactory.Create(4693));
        sub.AsArray.Add(LPCValueFactory.Create(200));
        sub.AsArray.Add(LPCValueFactory.Create(22092));
        sub.AsArray.Add(LPCValueFactory.Create(1));
        sub.AsArray.Add(LPCValueFactory.Create(3));

        submap.AsMapping.Add("level", LPCValueFactory.Create(20));
        submap.AsMapping.Add("prop", sub);

        // The level-20 tier entry is appended directly as the last element, whatever skill_level
        // is.
        root.Add(submap);

        // Returns the wrapping LPCValue p, not the LPCArray view root that the entries were added
        // to.
        return p;
    }

    static object CALC_FHOST_ANALGESIA(int level, int user_level)
    {
        LPCValue prop = LPCValueFactory.CreateArray();
        // Max HP for the user's level. Both amounts below are fractions of it, so they grow with
        // user_level as well as with level.
        int max_hp = Formula<int>("CALC_LEVEL_MAX_HP", user_level);

        // Clamping keeps every band term non-negative and caps the last band at 19 steps. Level
        // 150 is treated as 99, and -5 as 0.
        level = Math.Min(99, Math.Max(0, level));

        // Each band of 20 levels adds a larger per-level step. Level 20 gives 0.03, level 25 gives
        // 0.03 + 5 * 0.002 = 0.04, and level 99 gives 0.03 + 0.04 + 0.05 + 0.06 + 0.0665 = 0.2465.
        float rate =
            0.0015f * Math.Min(20, level) +
            0.0020f * Math.Min(20, Math.Max(level - 20, 0)) +
            0.0025f * Math.Min(20, Math.Max(level - 40, 0)) +
            0.0030f * Math.Min(20, Math.Max(level - 60, 0)) +
            0.0035f * Math.Min(19, Math.Max(level - 80, 0));

        LPCValue lpc_DEFENCE;
        LPCValue lpc_REC_SPEED;

        lpc_DEFENCE = LPCValueFactory.CreateArray();
        lpc_DEFENCE.AsArray.Add(LPCValueFactory.Create(10));
        // The (int) cast truncates toward zero. With max_hp 1000 at level 25 the amount is 40, and
        // a product just below a whole number drops to the lower integer.
        lpc_DEFENCE.AsArray.Add(LPCValueFactory.Create((int)(max_hp * rate)));
        prop.AsArray.Add(lpc_DEFENCE);

        lpc_REC_SPEED = LPCValueFactory.CreateArray();
        lpc_REC_SPEED.AsArray.Add(LPCValueFactory.Create(2768));
        // Both pairs carry the same amount, because they share max_hp and rate.
        lpc_REC_SPEED.AsArray.Add(LPCValueFactory.Create((int)(max_hp * rate)));
        prop.AsArray.Add(lpc_REC_SPEED);

        return prop;
    }

    static object CALC_FHOST_DARK_BLOOD(int level, int user_level)
    {
        LPCValue prop = LPCValueFactory.CreateArray();
        int max_hp = Formula<int>("CALC_LEVEL_MAX_HP", user_level);

        level = Math.Min(99, Math.Max(0, level));

        // Same banded rate as the other skills.
        float rate =
            0.0015f * Math.Min(20, level) +
            0.0020f * Math.Min(20, Math.Max(level - 20, 0)) +
            0.0025f * Math.Min(20, Math.Max(level - 40, 0)) +
            0.0030f * Math.Min(20, Math.Max(level - 60, 0)) +
            0.0035f * Math.Min(19, Math.Max(level - 80, 0));

        // A lower banded rate at 60% of rate's steps. Level 99 gives 0.018 + 0.024 + 0.03 + 0.036 +
        // 0.0399 = 0.1479.
        float lowerRate =
             0.0009f * Math.Min(20, level) +
            0.0012f * Math.Min(20, Math.Max(level - 20, 0)) +
            0.0015f * Math.Min(20, Math.Max(level - 40, 0)) +
            0.0018f * Math.Min(20, Math.Max(level - 60, 0)) +
            0.0021f * Math.Min(19, Math.Max(level - 80, 0));

        LPCValue lpc_DEFENCE;
        LPCValue lpc_HUNDREDS_OF_INJURY;

        lpc_DEFENCE = LPCValueFactory.CreateArray();
        lpc_DEFENCE.AsArray.Add(LPCValueFactory.Create(10));
        // Uses the full rate. The second pair below uses lowerRate, so with max_hp 1000 at level
        // 99 the two amounts are 246 and 147, allowing for float rounding before truncation.
        lpc_DEFENCE.AsArray.Add(LPCValueFactory.Create((int)(max_hp * rate)));
        prop.AsArray.Add(lpc_DEFENCE);

        lpc_HUNDREDS_OF_INJURY = LPCValueFactory.CreateArray();
        lpc_HUNDREDS_OF_INJURY.AsArray.Add(LPCValueFactory.Create(2789));
        lpc_HUNDREDS_OF_INJURY.AsArray.Add(LPCValueFactory.Create((int)(max_hp * lowerRate)));
        prop.AsArray.Add(lpc_HUNDREDS_OF_INJURY);

        return prop;
    }

    static object CALC_FHOST_DEATH_CUIT(int level, int user_level)
    {
        LPCValue prop = LPCValueFactory.CreateArray();
        int max_hp = Formula<int>("CALC_LEVEL_MAX_HP", user_level);

        level = Math.Min(99, Math.Max(0, level));

        float rate =
            0.0015f * Math.Min(20, level) +
            0.0020f * Math.Min(20, Math.Max(level - 20, 0)) +
            0.0025f * Math.Min(20, Math.Max(level - 40, 0)) +
            0.0030f * Math.Min(20, Math.Max(level - 60, 0)) +
            0.0035f * Math.Min(19, Math.Max(level - 80, 0));

        LPCValue lpc_BLEED_DODGE_RATE;
        LPCValue lpc_TO_BLEED_RESIST;

        lpc_BLEED_DODGE_RATE = LPCValueFactory.CreateArray();
        lpc_BLEED_DODGE_RATE.AsArray.Add(LPCValueFactory.Create(25));
        // Both pairs use the full rate, so at level 0 both amounts are 0, and at level 99 both are
        // (int)(max_hp * 0.2465).
        lpc_BLEED_DODGE_RATE.AsArray.Add(LPCValueFactory.Create((int)(max_hp * rate)));
        prop.AsArray.Add(lpc_BLEED_DODGE_RATE);

        lpc_TO_BLEED_RESIST = LPCValueFactory.CreateArray();
        lpc_TO_BLEED_RESIST.AsArray.Add(LPCValueFactory.Create(2978));
        lpc_TO_BLEED_RESIST.AsArray.Add(LPCValueFactory.Create((int)(max_hp * rate)));
        prop.AsArray.Add(lpc_TO_BLEED_RESIST);

        return prop;
    }

    static object CALC_FHOST_DEATH_PACT(int level, int user_level)
    {
        LPCValue prop = LPCValueFactory.CreateArray();
        int max_hp = Formula<int>("CALC_LEVEL_MAX_HP", user_level);

        level = Math.Min(99, Math.Max(0, level));

        float rate =
            0.0015f * Math.Min(20, level) +
            0.0020f * Math.Min(20, Math.Max(level - 20, 0)) +
            0.0025f * Math.Min(20, Math.Max(level - 40, 0)) +
            0.0030f * Math.Min(20, Math.Max(level - 60, 0)) +
            0.0035f * Math.Min(19, Math.Max(level - 80, 0));

        // Each step here is 0.6 times the matching step of rate, giving 0.018 at level 20.
        float lowerRate =
             0.0009f * Math.Min(20, level) +
            0.0012f * Math.Min(20, Math.Max(level - 20, 0)) +
            0.0015f * Math.Min(20, Math.Max(level - 40, 0)) +
            0.0018f * Math.Min(20, Math.Max(level - 60, 0)) +
            0.0021f * Math.Min(19, Math.Max(level - 80, 0));

        LPCValue lpc_REC_SPEED;
        LPCValue lpc_SLASH_CRIT;

        lpc_REC_SPEED = LPCValueFactory.CreateArray();
        lpc_REC_SPEED.AsArray.Add(LPCValueFactory.Create(2768));
        lpc_REC_SPEED.AsArray.Add(LPCValueFactory.Create((int)(max_hp * rate)));
        prop.AsArray.Add(lpc_REC_SPEED);

        lpc_SLASH_CRIT = LPCValueFactory.CreateArray();
        lpc_SLASH_CRIT.AsArray.Add(LPCValueFactory.Create(2788));
        // Only this second pair uses lowerRate. The first pair uses rate.
        lpc_SLASH_CRIT.AsArray.Add(LPCValueFactory.Create((int)(max_hp * lowerRate)));
        prop.AsArray.Add(lpc_SLASH_CRIT);

        return prop;
    }

    static object CALC_FHOST_HATE_DRAGON(int level, int user_level)
    {
        LPCValue prop = LPCValueFactory.CreateArray();
        // This method never calls the max HP formula. Both amounts depend only on the clamped
        // level.
        level = Math.Min(99, Math.Max(0, level));

        LPCValue lpc_THREATEN;
        LPCValue lpc_DEFENCE;

        lpc_THREATEN = LPCValueFactory.CreateArray();
        lpc_THREATEN.AsArray.Add(LPCValueFactory.Create(2804));
        // Amount is 10 per clamped level, so level 99 gives 990 and any negative level gives 0.
        lpc_THREATEN.AsArray.Add(LPCValueFactory.Create(10 * level));
        prop.AsArray.Add(lpc_THREATEN);

        lpc_DEFENCE = LPCValueFactory.CreateArray();
        lpc_DEFENCE.AsArray.Add(LPCValueFactory.Create(2785));
        lpc_DEFENCE.AsArray.Add(LPCValueFactory.Create(10 * level));
        prop.AsArray.Add(lpc_DEFENCE);

        return prop;
    }

    static object CALC_FHOST_LIFE_PHAGOCYTOSIS(int level, int user_level)
    {
        LPCValue prop = LPCValueFactory.CreateArray();
        int max_hp = Formula<int>("CALC_LEVEL_MAX_HP", user_level);

        level = Math.Min(99, Math.Max(0, level));
        // Only the lower per-level steps are computed here, and both pairs use them. Level 40
        // gives 0.018 + 0.024 = 0.042.
        float rate =
             0.0009f * Math.Min(20, level) +
            0.0012f * Math.Min(20, Math.Max(level - 20, 0)) +
            0.0015f * Math.Min(20, Math.Max(level - 40, 0)) +
            0.0018f * Math.Min(20, Math.Max(level - 60, 0)) +
            0.0021f * Math.Min(19, Math.Max(level - 80, 0));

        LPCValue lpc_SKILL_DEFENCE;
        LPCValue lpc_RESIST;

        lpc_SKILL_DEFENCE = LPCValueFactory.CreateArray();
        lpc_SKILL_DEFENCE.AsArray.Add(LPCValueFactory.Create(2787));
        // With max_hp 1000 at level 40 both amounts are about 42, less if the float product falls
        // just under.
        lpc_SKILL_DEFENCE.AsArray.Add(LPCValueFactory.Create((int)(max_hp * rate)));
        prop.AsArray.Add(lpc_SKILL_DEFENCE);

        lpc_RESIST = LPCValueFactory.CreateArray();
        lpc_RESIST.AsArray.Add(LPCValueFactory.Create(527));
        lpc_RESIST.AsArray.Add(LPCValueFactory.Create((int)(max_hp * rate)));
        prop.AsArray.Add(lpc_RESIST);

        return prop;
    }

    static object CALC_FHOST_LOW_LIGHT_VISION(int level, int user_level)
    {
        LPCValue prop = LPCValueFactory.CreateArray();
        int max_hp = Formula<int>("CALC_LEVEL_MAX_HP", user_level);

        level = Math.Min(99, Math.Max(0, level));

        float rate =
            0.0015f * Math.Min(20, level) +
            0.0020f * Math.Min(20, Math.Max(level - 20, 0)) +
            0.0025f * Math.Min(20, Math.Max(level - 40, 0)) +
            0.0030f * Math.Min(20, Math.Max(level - 60, 0)) +
            0.0035f * Math.Min(19, Math.Max(level - 80, 0));

        float lowerRate =
             0.0009f * Math.Min(20, level) +
            0.0012f * Math.Min(20, Math.Max(level - 20, 0)) +
            0.0015f * Math.Min(20, Math.Max(level - 40, 0)) +
            0.0018f * Math.Min(20, Math.Max(level - 60, 0)) +
            0.0021f * Math.Min(19, Math.Max(level - 80, 0));

        LPCValue lpc_FAR_ATTACK_DODGE;
        LPCValue lpc_TO_DEATH_RESIST;

        lpc_FAR_ATTACK_DODGE = LPCValueFactory.CreateArray();
        lpc_FAR_ATTACK_DODGE.AsArray.Add(LPCValueFactory.Create(495));
        // The first pair uses rate and the second uses lowerRate. At level 20 with max_hp 500
        // these give about 15 and 9.
        lpc_FAR_ATTACK_DODGE.AsArray.Add(LPCValueFactory.Create((int)(max_hp * rate)));
        prop.AsArray.Add(lpc_FAR_ATTACK_DODGE);

        lpc_TO_DEATH_RESIST = LPCValueFactory.CreateArray();
        lpc_TO_DEATH_RESIST.AsArray.Add(LPCValueFactory.Create(563));
        lpc_TO_DEATH_RESIST.AsArray.Add(LPCValueFactory.Create((int)(max_hp * lowerRate)));
        prop.AsArray.Add(lpc_TO_DEATH_RESIST);

        return prop;
    }

    static object CALC_FHOST_RESENTMENT(int level, int user_level)
    {
        LPCValue prop = LPCValueFactory.CreateArray();
        int max_hp = Formula<int>("CALC_LEVEL_MAX_HP", user_level);
        level = Math.Min(99, Math.Max(0, level));

        float rate =
            0.0015f * Math.Min(20, level) +
            0.0020f * Math.Min(20, Math.Max(level - 20, 0)) +
            0.0025f * Math.Min(20, Math.Max(level - 40, 0)) +
            0.0030f * Math.Min(20, Math.Max(level - 60, 0)) +
            0.0035f * Math.Min(19, Math.Max(level - 80, 0));

        LPCValue lpc_ATTACK;
        LPCValue lpc_DAMAGE_COUNTER;

        lpc_ATTACK = LPCValueFactory.CreateArray();
        lpc_ATTACK.AsArray.Add(LPCValueFactory.Create(26));
        // Both pairs share one amount. With max_hp 2000 at level 60 the rate is 0.03 + 0.04 + 0.05
        // = 0.12, giving about 240.
        lpc_ATTACK.AsArray.Add(LPCValueFactory.Create((int)(max_hp * rate)));
        prop.AsArray.Add(lpc_ATTACK);

        lpc_DAMAGE_COUNTER = LPCValueFactory.CreateArray();
        lpc_DAMAGE_COUNTER.AsArray.Add(LPCValueFactory.Create(2775));
        lpc_DAMAGE_COUNTER.AsArray.Add(LPCValueFactory.Create((int)(max_hp * rate)));
        prop.AsArray.Add(lpc_DAMAGE_COUNTER);

        return prop;
    }


    /// <summary>
    /// Built the same way as the Feng Huang table, with the same deferred placement of the 10, 15
    /// and 20 tier entries. The differences are the multipliers (40, 40, 30, 30), the first ids and
    /// the third tier element.
    /// </summary>
    static object CALC_FIERY_DRAGON_PROP(int skill_level)
    {
        LPCValue item = null;

        LPCValue p = LPCValueFactory.CreateArray();
        LPCArray root = p.AsArray;

        LPCValue sub;
        LPCValue submap;

        sub = LPCValueFactory.CreateArray();
        submap = LPCValueFactory.CreateMapping();

        sub.AsArray.Add(LPCValueFactory.Create(2772));
        // skill_level * 40, so skill_level 5 gives 200. Zero or below gives "?".
        if (skill_level > 0)
            sub.AsArray.Add(LPCValueFactory.Create(skill_level * 40));
        else
            sub.AsArray.Add(LPCValueFactory.Create("?"));

        submap.AsMapping.Add("level", LPCValueFactory.Create(1));
        submap.AsMapping.Add("prop", sub);

        root.Add(submap);

        sub = LPCValueFactory.CreateArray();
        submap = LPCValueFactory.CreateMapping();

        sub.AsArray.Add(LPCValueFactory.Create(25));
        // (skill_level - 5) * 40, so skill_level 9 gives 160.
        if (skill_level > 5)
            sub.AsArray.Add(LPCValueFactory.Create((skill_level - 5) * 40));
        else
            sub.AsArray.Add(LPCValueFactory.Create("?"));

        submap.AsMapping.Add("level", LPCValueFactory.Create(6));
        submap.AsMapping.Add("prop", sub);

        root.Add(submap);

        sub = LPCValueFactory.CreateArray();
        submap = LPCValueFactory.CreateMapping();

        sub.AsArray.Add(LPCValueFactory.Create(4693));
        sub.AsArray.Add(LPCValueFactory.Create(200));
        sub.AsArray.Add(LPCValueFactory.Create(22100));
        sub.AsArray.Add(LPCValueFactory.Create(1));
        sub.AsArray.Add(LPCValueFactory.Create(1));

        submap.AsMapping.Add("level", LPCValueFactory.Create(10));
        submap.AsMapping.Add("prop", sub);

        item = submap;

        // As in the other tables, a skill_level of 10 or below places this tier right after the
        // level-6 entry.
        if (skill_level < 11 && item != null)
        {
            root.Add(item);
            item = null;
        }

        sub = LPCValueFactory.CreateArray();
        submap = LPCValueFactory.CreateMapping();

        sub.AsArray.Add(LPCValueFactory.Create(13));
        // (skill_level - 10) * 30, so skill_level 14 gives 120.
        if (skill_level > 10)
            sub.AsArray.Add(LPCValueFactory.Create((skill_level - 10) * 30));
        else
            sub.AsArray.Add(LPCValueFactory.Create("?"));

        submap.AsMapping.Add("level", LPCValueFactory.Create(11));
        submap.AsMapping.Add("prop", sub);

        root.Add(submap);

        // For skill_level 11..14 the parked level-10 entry follows the level-11 entry. At 15 or
        // above it is replaced below and dropped.
        if (skill_level < 15 && item != null)
        {
            root.Add(item);
            item = null;
        }

        sub = LPCValueFactory.CreateArray();
        submap = LPCValueFactory.CreateMapping();

        sub.AsArray.Add(LPCValueFactory.Create(4693));
        sub.AsArray.Add(LPCValueFactory.Create(200));
        sub.AsArray.Add(LPCValueFactory.Create(22100));
        sub.AsArray.Add(LPCValueFactory.Create(1));
        sub.AsArray.Add(LPCValueFactory.Create(2));

        submap.AsMapping.Add("level", LPCValueFactory.Create(15));
        submap.AsMapping.Add("prop", sub);

        item = submap;

        // The level-15 tier lands before the level-16 entry only when skill_level is 15 or below.
        if (skill_level < 16 && item != null)
        {
            root.Add(item);
            item = null;
        }

        sub = LPCValueFactory.CreateArray();
        submap = LPCValueFactory.CreateMapping();

        sub.AsArray.Add(LPCValueFactory.Create(2866));
        // (skill_level - 15) * 30, so skill_level 20 gives 150.
        if (skill_level > 15)
            sub.AsArray.Add(LPCValueFactory.Create((skill_level - 15) * 30));
        else
            sub.AsArray.Add(LPCValueFactory.Create("?"));

        submap.AsMapping.Add("level", LPCValueFactory.Create(16));
        submap.AsMapping.Add("prop", sub);

        root.Add(submap);

        // For skill_level 16..19 the level-15 tier follows the level-16 entry. At 20 or above it
        // is left out.
        if (skill_level < 20 && item != null)
        {
            root.Add(item);
            item = null;
        }

        sub = LPCValueFactory.CreateArray();
        submap = LPCValueFactory.CreateMapping();

        sub.AsArray.Add(LPCValueFactory.Create(4693));
        sub.AsArray.Add(LPCValueFactory.Create(200));
        sub.AsArray.Add(LPCValueFactory.Create(22100));
        sub.AsArray.Add(LPCValueFactory.Create(1));
        sub.AsArray.Add(LPCValueFactory.Create(3));

        submap.AsMapping.Add("level", LPCValueFactory.Create(20));
        submap.AsMapping.Add("prop", sub);

        // The level-20 tier entry is always last.
        root.Add(submap);

        return p;
    }

    /// <summary>
    /// Same deferred layout as the other two tables. The multipliers are 50, 20, 20, 30, and each
    /// tier entry has 22076 as its third element.
    /// </summary>
    static object CALC_FLAME_GIANT_PROP(int skill_level)
    {
        LPCValue item = null;

        LPCValue p = LPCValueFactory.CreateArray();
        LPCArray root = p.AsArray;

        LPCValue sub;
        LPCValue submap;

        sub = LPCValueFactory.CreateArray();
        submap = LPCValueFactory.CreateMapping();

        sub.AsArray.Add(LPCValueFactory.Create(2772));
        // skill_level * 50, so skill_level 2 gives 100.
        if (skill_level > 0)
            sub.AsArray.Add(LPCValueFactory.Create(skill_level * 50));
        else
            sub.AsArray.Add(LPCValueFactory.Create("?"));

        submap.AsMapping.Add("level", LPCValueFactory.Create(1));
        submap.AsMapping.Add("prop", sub);

        root.Add(submap);

        sub = LPCValueFactory.CreateArray();
        submap = LPCValueFactory.CreateMapping();

        sub.AsArray.Add(LPCValueFactory.Create(520));
        // (skill_level - 5) * 20, so skill_level 10 gives 100.
        if (skill_level > 5)
            sub.AsArray.Add(LPCValueFactory.Create((skill_level - 5) * 20));
        else
            sub.AsArray.Add(LPCValueFactory.Create("?"));

        submap.AsMapping.Add("level", LPCValueFactory.Create(6));
        submap.AsMapping.Add("prop", sub);

        root.Add(submap);

        sub = LPCValueFactory.CreateArray();
        submap = LPCValueFactory.CreateMapping();

        sub.AsArray.Add(LPCValueFactory.Create(4693));
        sub.AsArray.Add(LPCValueFactory.Create(200));
        sub.AsArray.Add(LPCValueFactory.Create(22076));
        sub.AsArray.Add(LPCValueFactory.Create(1));
        sub.AsArray.Add(LPCValueFactory.Create(1));

        submap.AsMapping.Add("level", LPCValueFactory.Create(10));
        submap.AsMapping.Add("prop", sub);

        item = submap;

        // For skill_level 10 or below the level-10 tier sits between the level-6 and level-11
        // entries.
        if (skill_level < 11 && item != null)
        {
            root.Add(item);
            item = null;
        }

        sub = LPCValueFactory.CreateArray();
        submap = LPCValueFactory.CreateMapping();

        sub.AsArray.Add(LPCValueFactory.Create(2993));
        // (skill_level - 10) * 20, so skill_level 15 gives 100.
        if (skill_level > 10)
            sub.AsArray.Add(LPCValueFactory.Create((skill_level - 10) * 20));
        else
            sub.AsArray.Add(LPCValueFactory.Create("?"));

        submap.AsMapping.Add("level", LPCValueFactory.Create(11));
        submap.AsMapping.Add("prop", sub);

        root.Add(submap);

        // For skill_level 11..14 the level-10 tier follows the level-11 entry. At 15 or above the
        // next assignment to item drops it.
        if (skill_level < 15 && item != null)
        {
            root.Add(item);
            item = null;
        }

        sub = LPCValueFactory.CreateArray();
        submap = LPCValueFactory.CreateMapping();

        sub.AsArray.Add(LPCValueFactory.Create(4693));
        sub.AsArray.Add(LPCValueFactory.Create(200));
        sub.AsArray.Add(LPCValueFactory.Create(22076));
        sub.AsArray.Add(LPCValueFactory.Create(1));
        sub.AsArray.Add(LPCValueFactory.Create(2));

        submap.AsMapping.Add("level", LPCValueFactory.Create(15));
        submap.AsMapping.Add("prop", sub);

        item = submap;

        // The level-15 tier is added here only for skill_level 15 or below.
        if (skill_level < 16 && item != null)
        {
            root.Add(item);
            item = null;
        }

        sub = LPCValueFactory.CreateArray();
        submap = LPCValueFactory.CreateMapping();

        sub.AsArray.Add(LPCValueFactory.Create(2787));
        // (skill_level - 15) * 30, so skill_level 17 gives 60.
        if (skill_level > 15)
            sub.AsArray.Add(LPCValueFactory.Create((skill_level - 15) * 30));
        else
            sub.AsArray.Add(LPCValueFactory.Create("?"));

        submap.AsMapping.Add("level", LPCValueFactory.Create(16));
        submap.AsMapping.Add("prop", sub);

        root.Add(submap);

        // For skill_level 16..19 the level-15 tier follows the level-16 entry. At 20 or above it
        // is left out.
        if (skill_level < 20 && item != null)
        {
            root.Add(item);
            item = null;
        }

        sub = LPCValueFactory.CreateArray();
        submap = LPCValueFactory.CreateMapping();

        sub.AsArray.Add(LPCValueFactory.Create(4693));
        sub.AsArray.Add(LPCValueFactory.Create(200));
        sub.AsArray.Add(LPCValueFactory.Create(22076));
        sub.AsArray.Add(LPCValueFactory.Create(1));
        sub.AsArray.Add(LPCValueFactory.Create(3));

        submap.AsMapping.Add("level", LPCValueFactory.Create(20));
        submap.AsMapping.Add("prop", sub);

        // The level-20 tier entry is appended unconditionally, as the final element.
        root.Add(submap);

        return p;
    }
}
