/*
 * Produces display data for skill panels: a description string assembled from localized fragments
 * according to which style slots are set, and, for two skills, a list of per-level effect entries.
 * The description path branches on the three style values and, in the two-style case, walks the
 * rule slots of the law mapping, handing skill and rule text to GET_GOD_SKILL_DESC and
 * GET_GOD_RULE_DESC. The two property builders share one pattern: each emits a mapping with
 * "level" and "prop" keys per unlock tier, filling the scaled value from skill_level or "?" while
 * the tier is locked. They interleave fixed milestone entries through a pending variable, so where
 * a milestone lands depends on how far skill_level has progressed. Results come back as object: a
 * string or an LPC array.
 */
using Logic.LPC;
using Logic;
using System.Runtime.CompilerServices;
using UnityEngine;
using static Logic.Item;
using System.Web;
using System.IO;
using System.Security.Cryptography;

public partial class ScriptM
{

    /// <summary>
    /// Returns the description as a string boxed in object. The three if-blocks are mutually
    /// exclusive because they test style2 and style3 for zero versus positive. Inputs matching none
    /// of them yield an empty string, such as style1 &lt;= 0, a negative style2, or style1 &gt; 0
    /// with style2 == 0 and style3 &gt; 0. user_level is passed to both level arguments of
    /// GET_GOD_RULE_DESC.
    /// </summary>
    private static object CALC_GOD_SKILL_SET_DESC(
        int style1,
        int style2,
        int style3,
        LPCValue law,
        int user_level,
        string title,
        int god_level)
    {
        string desc = string.Empty;

        // With a single style set, the text depends only on whether style1 equals 11; law, title
        // and the levels are ignored.
        if (style1 > 0 && style2 == 0 && style3 == 0)
        {
            if (style1 == 11)
            {
                desc += L.CALC_GOD_SKILL_SET_DESC_1;
                desc += L.CALC_GOD_SKILL_SET_DESC_2;
                desc += L.CALC_GOD_SKILL_SET_DESC_3;
            }
            else
            {
                desc += L.CALC_GOD_SKILL_SET_DESC_4;
                desc += L.CALC_GOD_SKILL_SET_DESC_5;
                desc += L.CALC_GOD_SKILL_SET_DESC_6;
            }
        }

        if (style1 > 0 && style2 > 0 && style3 == 0)
        {
            // The bracketed tag is written literally before the title and is followed by a
            // localized fragment, so the title line opens every two-style description, ahead of
            // the skill text.
            desc += "[ffc75a]" + title + L.CALC_GOD_SKILL_SET_DESC_7;
            desc += GET_GOD_SKILL_DESC(style1, style2, god_level, user_level);

            // A null law adds one fallback fragment. A non-null law that is not a mapping takes
            // the else path, where every key check fails, so nothing at all is appended for rules
            // in that case.
            if (law == null)
            {
                desc += L.CALC_GOD_SKILL_SET_DESC_8;
            }
            else
            {
                // Rule ids 31 to 36 map onto law keys 1 to 6 by subtracting 30; for example i = 33
                // reads law[3]. Each present key adds a separator fragment and then that rule's
                // text, in ascending key order; missing keys are skipped without output.
                for (int i = 31; i <= 36; ++i)
                {
                    if (law != null && law.IsMapping && law.AsMapping.ContainsKey(i - 30))
                    {
                        desc += L.CALC_GOD_SKILL_SET_DESC_9;
                        // The loop index i, not the law key, is passed as the rule id, and the
                        // stored value is read as an int.
                        desc += GET_GOD_RULE_DESC(style1, style2, i, user_level, user_level, law.AsMapping[i - 30].AsInt, god_level);
                    }
                }
            }
        }

        if (style1 > 0 && style2 > 0 && style3 > 0)
        {
            // The third style is treated as a rule id on the same 30-offset scale, so style3 = 34
            // reads law[4]. When the key is missing, or law is null or not a mapping, the rule
            // value falls back to 0, so the rule text for style3 is still produced.
            if (law != null && law.IsMapping && law.AsMapping.ContainsKey(style3 - 30))
            {
                desc += GET_GOD_RULE_DESC(style1, style2, style3, user_level, user_level, law.AsMapping[style3 - 30].AsInt, god_level);
            }
            else
            {
                desc += GET_GOD_RULE_DESC(style1, style2, style3, user_level, user_level, 0, god_level);
            }
        }

        return desc;
    }
    /// <summary>
    /// Builds this skill's level ladder as an LPC array of mappings. Regular tiers unlock at 1, 6,
    /// 11, 16, 21 and 26, each with a value scaled by the levels gained since it opened; milestones
    /// at 10, 15, 20, 25 and 30 carry fixed five-element arrays. For skill_level 7, tier 1 gets 7 *
    /// 40 = 280, tier 6 gets (7 - 5) * 80 = 160, and later tiers get "?".
    /// </summary>
    private static object CALC_GOLD_CANCER_PROP(int skill_level)
    {
        // Holds a milestone entry whose insertion may be deferred. Milestone M is added right
        // after it is built when skill_level <= M, after the next regular tier when skill_level is
        // above M but below the next milestone, and is dropped when pending is reassigned. So
        // among passed milestones only the latest appears, placed after the tier that opened after
        // it.
        LPCValue pending = null;
        LPCValue result = LPCValueFactory.CreateArray();
        // entries aliases the array inside result, so every Add here fills the returned value.
        LPCArray entries = result.AsArray;

        LPCValue prop = LPCValueFactory.CreateArray();
        LPCValue entry = LPCValueFactory.CreateMapping();

        // The first element of each tier's prop array is a fixed code; the second is the tier
        // value, or the string "?" in place of an int while the tier is locked.
        prop.AsArray.Add(LPCValueFactory.Create(10));
        // A skill_level of zero or below leaves every tier value as "?" and inserts every
        // milestone in plain level order.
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
        entries.Add(entry);

        prop = LPCValueFactory.CreateArray();
        entry = LPCValueFactory.CreateMapping();

        prop.AsArray.Add(LPCValueFactory.Create(3));
        if (skill_level > 5)
        {
            prop.AsArray.Add(LPCValueFactory.Create((skill_level - 5) * 80));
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

        // The milestone arrays in this method differ only in their last element, which runs 1 to 5
        // across levels 10 to 30.
        prop.AsArray.Add(LPCValueFactory.Create(4693));
        prop.AsArray.Add(LPCValueFactory.Create(200));
        prop.AsArray.Add(LPCValueFactory.Create(22110));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        entry.AsMapping.Add("level", LPCValueFactory.Create(10));
        entry.AsMapping.Add("prop", prop);
        pending = entry;
        // Trace for skill_level 12: this check fails, tier 11 is added with (12 - 10) * 40 = 80,
        // and the check after it adds this milestone, giving the level order 1, 6, 11, 10, 15, 16,
        // 20, 21, 25, 26, 30.
        if (skill_level < 11 && pending != null)
        {
            entries.Add(pending);
            // Clearing pending is what stops the same milestone from being added twice by the check
            // after the next tier.
            pending = null;
        }

        prop = LPCValueFactory.CreateArray();
        entry = LPCValueFactory.CreateMapping();

        prop.AsArray.Add(LPCValueFactory.Create(2787));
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

        // For skill_level 15 or more this check fails too, and the level-10 milestone is discarded
        // when pending is reassigned below.
        if (skill_level < 15 && pending != null)
        {
            entries.Add(pending);
            pending = null;
        }

        prop = LPCValueFactory.CreateArray();
        entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(4693));
        prop.AsArray.Add(LPCValueFactory.Create(200));
        prop.AsArray.Add(LPCValueFactory.Create(22110));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        prop.AsArray.Add(LPCValueFactory.Create(2));
        entry.AsMapping.Add("level", LPCValueFactory.Create(15));
        entry.AsMapping.Add("prop", prop);
        pending = entry;
        // The same pattern repeats with thresholds shifted by five: the in-place test is
        // skill_level < M + 1 and the deferred test is skill_level below the next milestone.
        if (skill_level < 16 && pending != null)
        {
            entries.Add(pending);
            pending = null;
        }

        prop = LPCValueFactory.CreateArray();
        entry = LPCValueFactory.CreateMapping();

        prop.AsArray.Add(LPCValueFactory.Create(2768));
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
        entries.Add(entry);

        if (skill_level < 20 && pending != null)
        {
            entries.Add(pending);
            pending = null;
        }

        prop = LPCValueFactory.CreateArray();
        entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(4693));
        prop.AsArray.Add(LPCValueFactory.Create(200));
        prop.AsArray.Add(LPCValueFactory.Create(22110));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        prop.AsArray.Add(LPCValueFactory.Create(3));
        entry.AsMapping.Add("level", LPCValueFactory.Create(20));
        entry.AsMapping.Add("prop", prop);
        pending = entry;
        if (skill_level < 21 && pending != null)
        {
            entries.Add(pending);
            pending = null;
        }

        prop = LPCValueFactory.CreateArray();
        entry = LPCValueFactory.CreateMapping();

        prop.AsArray.Add(LPCValueFactory.Create(2977));
        // This tier scales by 30 per level instead of the 40 its neighbours use; skill_level 23
        // gives (23 - 20) * 30 = 90.
        if (skill_level > 20)
        {
            prop.AsArray.Add(LPCValueFactory.Create((skill_level - 20) * 30));
        }
        else
        {
            prop.AsArray.Add(LPCValueFactory.Create("?"));
        }
        entry.AsMapping.Add("level", LPCValueFactory.Create(21));
        entry.AsMapping.Add("prop", prop);
        entries.Add(entry);

        if (skill_level < 25 && pending != null)
        {
            entries.Add(pending);
            pending = null;
        }

        prop = LPCValueFactory.CreateArray();
        entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(4693));
        prop.AsArray.Add(LPCValueFactory.Create(200));
        prop.AsArray.Add(LPCValueFactory.Create(22110));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        prop.AsArray.Add(LPCValueFactory.Create(4));
        entry.AsMapping.Add("level", LPCValueFactory.Create(25));
        entry.AsMapping.Add("prop", prop);
        pending = entry;
        if (skill_level < 26 && pending != null)
        {
            entries.Add(pending);
            pending = null;
        }

        prop = LPCValueFactory.CreateArray();
        entry = LPCValueFactory.CreateMapping();

        prop.AsArray.Add(LPCValueFactory.Create(2796));
        if (skill_level > 25)
        {
            prop.AsArray.Add(LPCValueFactory.Create((skill_level - 25) * 40));
        }
        else
        {
            prop.AsArray.Add(LPCValueFactory.Create("?"));
        }
        entry.AsMapping.Add("level", LPCValueFactory.Create(26));
        entry.AsMapping.Add("prop", prop);
        entries.Add(entry);

        if (skill_level < 30 && pending != null)
        {
            entries.Add(pending);
            pending = null;
        }

        prop = LPCValueFactory.CreateArray();
        entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(4693));
        prop.AsArray.Add(LPCValueFactory.Create(200));
        prop.AsArray.Add(LPCValueFactory.Create(22110));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        prop.AsArray.Add(LPCValueFactory.Create(5));
        // The final milestone is added without a pending check, so it is present at every
        // skill_level and always last; at skill_level 30 or above the level-25 milestone is still
        // pending here and is never added.
        entry.AsMapping.Add("level", LPCValueFactory.Create(30));
        entry.AsMapping.Add("prop", prop);
        entries.Add(entry);

        return result;
    }
    /// <summary>
    /// Builds the same kind of ladder with more steps: regular tiers at 1, 6, 11, up to 41 and
    /// milestones at 10, 15, up to 45, whose last element counts 1 to 8. Tiers 1 and 36 add 50 per
    /// level, tier 41 adds 60, the rest 30; for skill_level 38, tier 36 gives (38 - 35) * 50 = 150
    /// and tier 41 stays "?".
    /// </summary>
    private static object CALC_HATE_LORD_PROP(int skill_level)
    {
        // Deferral works as in CALC_GOLD_CANCER_PROP: a milestone stays in place while skill_level
        // does not exceed it, moves behind the next tier while skill_level is below the next
        // milestone, and is otherwise lost when pending is reassigned.
        LPCValue pending = null;
        LPCValue result = LPCValueFactory.CreateArray();
        LPCArray entries = result.AsArray;

        LPCValue prop = LPCValueFactory.CreateArray();
        LPCValue entry = LPCValueFactory.CreateMapping();

        prop.AsArray.Add(LPCValueFactory.Create(2775));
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

        prop.AsArray.Add(LPCValueFactory.Create(527));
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

        prop.AsArray.Add(LPCValueFactory.Create(4693));
        prop.AsArray.Add(LPCValueFactory.Create(200));
        prop.AsArray.Add(LPCValueFactory.Create(22218));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        entry.AsMapping.Add("level", LPCValueFactory.Create(10));
        entry.AsMapping.Add("prop", prop);
        pending = entry;
        if (skill_level < 11 && pending != null)
        {
            entries.Add(pending);
            pending = null;
        }

        prop = LPCValueFactory.CreateArray();
        entry = LPCValueFactory.CreateMapping();

        prop.AsArray.Add(LPCValueFactory.Create(26));
        if (skill_level > 10)
        {
            prop.AsArray.Add(LPCValueFactory.Create((skill_level - 10) * 30));
        }
        else
        {
            prop.AsArray.Add(LPCValueFactory.Create("?"));
        }
        entry.AsMapping.Add("level", LPCValueFactory.Create(11));
        entry.AsMapping.Add("prop", prop);
        entries.Add(entry);

        if (skill_level < 15 && pending != null)
        {
            entries.Add(pending);
            pending = null;
        }

        prop = LPCValueFactory.CreateArray();
        entry = LPCValueFactory.CreateMapping();

        prop.AsArray.Add(LPCValueFactory.Create(4693));
        prop.AsArray.Add(LPCValueFactory.Create(200));
        prop.AsArray.Add(LPCValueFactory.Create(22218));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        prop.AsArray.Add(LPCValueFactory.Create(2));
        entry.AsMapping.Add("level", LPCValueFactory.Create(15));
        entry.AsMapping.Add("prop", prop);
        pending = entry;
        if (skill_level < 16 && pending != null)
        {
            entries.Add(pending);
            pending = null;
        }

        prop = LPCValueFactory.CreateArray();
        entry = LPCValueFactory.CreateMapping();

        prop.AsArray.Add(LPCValueFactory.Create(495));
        if (skill_level > 15)
        {
            prop.AsArray.Add(LPCValueFactory.Create((skill_level - 15) * 30));
        }
        else
        {
            prop.AsArray.Add(LPCValueFactory.Create("?"));
        }
        entry.AsMapping.Add("level", LPCValueFactory.Create(16));
        entry.AsMapping.Add("prop", prop);
        entries.Add(entry);

        if (skill_level < 20 && pending != null)
        {
            entries.Add(pending);
            pending = null;
        }

        prop = LPCValueFactory.CreateArray();
        entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(4693));
        prop.AsArray.Add(LPCValueFactory.Create(200));
        prop.AsArray.Add(LPCValueFactory.Create(22218));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        prop.AsArray.Add(LPCValueFactory.Create(3));
        entry.AsMapping.Add("level", LPCValueFactory.Create(20));
        entry.AsMapping.Add("prop", prop);
        pending = entry;
        if (skill_level < 21 && pending != null)
        {
            entries.Add(pending);
            pending = null;
        }

        prop = LPCValueFactory.CreateArray();
        entry = LPCValueFactory.CreateMapping();

        prop.AsArray.Add(LPCValueFactory.Create(562));
        if (skill_level > 20)
        {
            prop.AsArray.Add(LPCValueFactory.Create((skill_level - 20) * 30));
        }
        else
        {
            prop.AsArray.Add(LPCValueFactory.Create("?"));
        }
        entry.AsMapping.Add("level", LPCValueFactory.Create(21));
        entry.AsMapping.Add("prop", prop);
        entries.Add(entry);

        if (skill_level < 25 && pending != null)
        {
            entries.Add(pending);
            pending = null;
        }

        prop = LPCValueFactory.CreateArray();
        entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(4693));
        prop.AsArray.Add(LPCValueFactory.Create(200));
        prop.AsArray.Add(LPCValueFactory.Create(22218));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        prop.AsArray.Add(LPCValueFactory.Create(4));
        entry.AsMapping.Add("level", LPCValueFactory.Create(25));
        entry.AsMapping.Add("prop", prop);
        pending = entry;
        if (skill_level < 26 && pending != null)
        {
            entries.Add(pending);
            pending = null;
        }

        prop = LPCValueFactory.CreateArray();
        entry = LPCValueFactory.CreateMapping();

        prop.AsArray.Add(LPCValueFactory.Create(13));
        if (skill_level > 25)
        {
            prop.AsArray.Add(LPCValueFactory.Create((skill_level - 25) * 30));
        }
        else
        {
            prop.AsArray.Add(LPCValueFactory.Create("?"));
        }
        entry.AsMapping.Add("level", LPCValueFactory.Create(26));
        entry.AsMapping.Add("prop", prop);
        entries.Add(entry);

        if (skill_level < 30 && pending != null)
        {
            entries.Add(pending);
            pending = null;
        }

        prop = LPCValueFactory.CreateArray();
        entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(4693));
        prop.AsArray.Add(LPCValueFactory.Create(200));
        prop.AsArray.Add(LPCValueFactory.Create(22218));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        prop.AsArray.Add(LPCValueFactory.Create(5));
        entry.AsMapping.Add("level", LPCValueFactory.Create(30));
        entry.AsMapping.Add("prop", prop);
        pending = entry;
        if (skill_level < 31 && pending != null)
        {
            entries.Add(pending);
            pending = null;
        }

        prop = LPCValueFactory.CreateArray();
        entry = LPCValueFactory.CreateMapping();

        prop.AsArray.Add(LPCValueFactory.Create(26));
        if (skill_level > 30)
        {
            prop.AsArray.Add(LPCValueFactory.Create((skill_level - 30) * 30));
        }
        else
        {
            prop.AsArray.Add(LPCValueFactory.Create("?"));
        }
        entry.AsMapping.Add("level", LPCValueFactory.Create(31));
        entry.AsMapping.Add("prop", prop);
        entries.Add(entry);

        // Trace for skill_level 33: milestone 30 fails its in-place test, tier 31 is added with
        // (33 - 30) * 30 = 90, and this check adds milestone 30 behind it; milestones 10 to 25
        // were dropped earlier, and 35, 40 and 45 follow in place.
        if (skill_level < 35 && pending != null)
        {
            entries.Add(pending);
            pending = null;
        }

        prop = LPCValueFactory.CreateArray();
        entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(4693));
        prop.AsArray.Add(LPCValueFactory.Create(200));
        prop.AsArray.Add(LPCValueFactory.Create(22218));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        prop.AsArray.Add(LPCValueFactory.Create(6));
        entry.AsMapping.Add("level", LPCValueFactory.Create(35));
        entry.AsMapping.Add("prop", prop);
        pending = entry;
        if (skill_level < 36 && pending != null)
        {
            entries.Add(pending);
            pending = null;
        }

        prop = LPCValueFactory.CreateArray();
        entry = LPCValueFactory.CreateMapping();

        // Tiers 1 and 36 share this code, as do tiers 6 and 41 and tiers 11 and 31, so the code
        // alone does not tell tiers apart; the "level" key does.
        prop.AsArray.Add(LPCValueFactory.Create(2775));
        if (skill_level > 35)
        {
            prop.AsArray.Add(LPCValueFactory.Create((skill_level - 35) * 50));
        }
        else
        {
            prop.AsArray.Add(LPCValueFactory.Create("?"));
        }
        entry.AsMapping.Add("level", LPCValueFactory.Create(36));
        entry.AsMapping.Add("prop", prop);
        entries.Add(entry);

        if (skill_level < 40 && pending != null)
        {
            entries.Add(pending);
            pending = null;
        }

        prop = LPCValueFactory.CreateArray();
        entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(4693));
        prop.AsArray.Add(LPCValueFactory.Create(200));
        prop.AsArray.Add(LPCValueFactory.Create(22218));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        prop.AsArray.Add(LPCValueFactory.Create(7));
        entry.AsMapping.Add("level", LPCValueFactory.Create(40));
        entry.AsMapping.Add("prop", prop);
        pending = entry;
        if (skill_level < 41 && pending != null)
        {
            entries.Add(pending);
            pending = null;
        }

        prop = LPCValueFactory.CreateArray();
        entry = LPCValueFactory.CreateMapping();

        prop.AsArray.Add(LPCValueFactory.Create(527));
        // Tier 41 scales by 60 per level: skill_level 42 gives (42 - 40) * 60 = 120.
        if (skill_level > 40)
        {
            prop.AsArray.Add(LPCValueFactory.Create((skill_level - 40) * 60));
        }
        else
        {
            prop.AsArray.Add(LPCValueFactory.Create("?"));
        }
        entry.AsMapping.Add("level", LPCValueFactory.Create(41));
        entry.AsMapping.Add("prop", prop);
        entries.Add(entry);

        if (skill_level < 45 && pending != null)
        {
            entries.Add(pending);
            pending = null;
        }

        prop = LPCValueFactory.CreateArray();
        entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(4693));
        prop.AsArray.Add(LPCValueFactory.Create(200));
        prop.AsArray.Add(LPCValueFactory.Create(22218));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        prop.AsArray.Add(LPCValueFactory.Create(8));
        entry.AsMapping.Add("level", LPCValueFactory.Create(45));
        entry.AsMapping.Add("prop", prop);
        // The level-45 milestone is appended unconditionally, so the array always ends with it;
        // for skill_level 45 or above the level-40 milestone remains in pending and is never
        // added.
        entries.Add(entry);

        return result;
    }
}
