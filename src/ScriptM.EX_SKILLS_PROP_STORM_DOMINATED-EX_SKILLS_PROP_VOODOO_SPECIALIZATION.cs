using UnityEngine;
using System;
using System.Collections.Generic;
using Logic;
using Logic.LPC;

public partial class ScriptM
{
    /// <summary>
    /// Builds the bonus list for one skill from skill_level. Earned bonuses come first, in fixed
    /// order, each tagged with the rank where it first unlocks. Then come the upcoming entries,
    /// sorted by the level at which they arrive. Tier indexes stay in range for skill_level from -4
    /// through 35. Outside that range the table lookups throw IndexOutOfRangeException.
    /// </summary>
    private static object EX_SKILLS_PROP_STORM_DOMINATED(int skill_level)
    {
        // This holds the smallest "next level" among the stepped bonuses. Only that one step is
        // shown; the other candidates stay in the dictionary unused. int.MaxValue means no stepped
        // bonus has a next step.
        int num = int.MaxValue;
        // These are the levels of upcoming entries to emit. The fixed 639 unlocks and the single
        // earliest stepped step go here, and nothing else.
        List<int> list = new List<int>();
        // Keyed by unlock level. Each stream fires on its own rank residue, so keys never collide
        // and Add cannot throw. The levels are 1,6,11,…; 2,7,…; 3,13,23; 4,14,24; 8,18,28;
        // 9,19,29; 5,15,25; and 10,20,30.
        Dictionary<int, LPCValue> dictionary = new Dictionary<int, LPCValue>();
        // This is the result array that gets returned. Earned entries are appended as they are
        // computed, and upcoming ones are appended at the end.
        LPCValue lpcvalue = LPCValueFactory.CreateArray();
        // The bonus earned so far uses a tier that rises every 5 levels, starting at rank 1. For
        // example, skill_level 1 gives (1+4)/5 = 1, so the value is 10, and skill_level 6 gives
        // tier 2, so 20. The trailing 0 reports nothing once the tier passes the table.
        int num2 = (new int[]
        {
            0,
            10,
            20,
            40,
            60,
            80,
            100,
            0
        })[(skill_level + 4) / 5];
        // A tier-0 value means the rank is not reached yet, so no earned entry is added.
        if (num2 > 0)
        {
            LPCValue lpcvalue2 = LPCValueFactory.CreateArray();
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(4699));
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(num2));
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(20809));
            LPCValue lpcvalue3 = LPCValueFactory.CreateMapping();
            lpcvalue3.AsMapping.Add("prop", lpcvalue2);
            // The level is the rank where this bonus starts, not the current skill level.
            lpcvalue3.AsMapping.Add("level", LPCValueFactory.Create(1));
            lpcvalue.AsArray.Add(lpcvalue3);
        }
        // This is the next rank at which this bonus grows. At skill_level 0 it is 1; at levels 1
        // through 5 it is 6; at level 26 it is 31.
        int num3 = 1 + (skill_level + 4) / 5 * 5;
        // This second table holds the increase at the next step, not the running total. The totals
        // 10,20,40,60,80,100 differ by 10,10,20,20,20,20. At skill_level 1 the next step is rank 6
        // with +10.
        num2 = (new int[]
        {
            0,
            10,
            10,
            20,
            20,
            20,
            20,
            0
        })[(num3 + 4) / 5];
        // The cap 26 is the last rank that still raises this bonus. The check num3 < num keeps
        // only the earliest upcoming step across all stepped bonuses. Streams tested later win
        // only if they arrive strictly sooner.
        if (num3 <= 26 && num3 < num && num2 > 0)
        {
            num = num3;
            LPCValue lpcvalue2 = LPCValueFactory.CreateArray();
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(4699));
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(num2));
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(20809));
            LPCValue lpcvalue3 = LPCValueFactory.CreateMapping();
            lpcvalue3.AsMapping.Add("prop", lpcvalue2);
            lpcvalue3.AsMapping.Add("level", LPCValueFactory.Create(num3));
            // The entry is stored even when a later stream moves num lower. Only the key left in
            // num is read back.
            dictionary.Add(num3, lpcvalue3);
        }
        // This is the same curve offset by one rank, so it unlocks at 2 and grows at 7, 12, and so
        // on. At skill_level 2 the index is (2+3)/5 = 1, giving 10.
        num2 = (new int[]
        {
            0,
            10,
            20,
            40,
            60,
            80,
            100,
            0
        })[(skill_level + 3) / 5];
        if (num2 > 0)
        {
            LPCValue lpcvalue2 = LPCValueFactory.CreateArray();
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(4699));
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(num2));
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(20810));
            LPCValue lpcvalue3 = LPCValueFactory.CreateMapping();
            lpcvalue3.AsMapping.Add("prop", lpcvalue2);
            lpcvalue3.AsMapping.Add("level", LPCValueFactory.Create(2));
            lpcvalue.AsArray.Add(lpcvalue3);
        }
        // For example, skill_level 2 gives 2 + 1*5 = 7, and the increment index is (7+3)/5 = 2,
        // which is +10.
        num3 = 2 + (skill_level + 3) / 5 * 5;
        num2 = (new int[]
        {
            0,
            10,
            10,
            20,
            20,
            20,
            20,
            0
        })[(num3 + 3) / 5];
        if (num3 <= 27 && num3 < num && num2 > 0)
        {
            num = num3;
            LPCValue lpcvalue2 = LPCValueFactory.CreateArray();
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(4699));
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(num2));
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(20810));
            LPCValue lpcvalue3 = LPCValueFactory.CreateMapping();
            lpcvalue3.AsMapping.Add("prop", lpcvalue2);
            lpcvalue3.AsMapping.Add("level", LPCValueFactory.Create(num3));
            dictionary.Add(num3, lpcvalue3);
        }
        // Ten-level tiers start at rank 3. skill_level 3 gives (3+7)/10 = 1, so 20; level 13 gives
        // 50; level 23 gives 100. From level 33 the index reaches 4, which is 0.
        num2 = (new int[]
        {
            0,
            20,
            50,
            100,
            0
        })[(skill_level + 7) / 10];
        if (num2 > 0)
        {
            LPCValue lpcvalue2 = LPCValueFactory.CreateArray();
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(4724));
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(num2));
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(20809));
            LPCValue lpcvalue3 = LPCValueFactory.CreateMapping();
            lpcvalue3.AsMapping.Add("prop", lpcvalue2);
            lpcvalue3.AsMapping.Add("level", LPCValueFactory.Create(3));
            lpcvalue.AsArray.Add(lpcvalue3);
        }
        // The next step falls at 3, 13, or 23. For example, skill_level 5 gives 13, and the
        // increment table index (13+7)/10 = 2 gives +30, which is 50 minus 20.
        num3 = 3 + (skill_level + 7) / 10 * 10;
        // These are the increments between the totals 20, 50, and 100.
        num2 = (new int[]
        {
            0,
            20,
            30,
            50,
            0
        })[(num3 + 7) / 10];
        // The cap 23 is the last growth rank for this stream.
        if (num3 <= 23 && num3 < num && num2 > 0)
        {
            num = num3;
            LPCValue lpcvalue2 = LPCValueFactory.CreateArray();
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(4724));
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(num2));
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(20809));
            LPCValue lpcvalue3 = LPCValueFactory.CreateMapping();
            lpcvalue3.AsMapping.Add("prop", lpcvalue2);
            lpcvalue3.AsMapping.Add("level", LPCValueFactory.Create(num3));
            dictionary.Add(num3, lpcvalue3);
        }
        // Tiers start at rank 4 and step every 10. The increments in the next table are 30, 50,
        // and 70, which match 30, 80, and 150.
        num2 = (new int[]
        {
            0,
            30,
            80,
            150,
            0
        })[(skill_level + 6) / 10];
        if (num2 > 0)
        {
            LPCValue lpcvalue2 = LPCValueFactory.CreateArray();
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(4723));
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(num2));
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(20810));
            LPCValue lpcvalue3 = LPCValueFactory.CreateMapping();
            lpcvalue3.AsMapping.Add("prop", lpcvalue2);
            lpcvalue3.AsMapping.Add("level", LPCValueFactory.Create(4));
            lpcvalue.AsArray.Add(lpcvalue3);
        }
        num3 = 4 + (skill_level + 6) / 10 * 10;
        num2 = (new int[]
        {
            0,
            30,
            50,
            70,
            0
        })[(num3 + 6) / 10];
        if (num3 <= 24 && num3 < num && num2 > 0)
        {
            num = num3;
            LPCValue lpcvalue2 = LPCValueFactory.CreateArray();
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(4723));
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(num2));
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(20810));
            LPCValue lpcvalue3 = LPCValueFactory.CreateMapping();
            lpcvalue3.AsMapping.Add("prop", lpcvalue2);
            lpcvalue3.AsMapping.Add("level", LPCValueFactory.Create(num3));
            dictionary.Add(num3, lpcvalue3);
        }
        // Tiers start at rank 8: skill_level 8 gives 1000, 18 gives 2400, and 28 gives 4000. The
        // increments are 1000, 1400, and 1600.
        num2 = (new int[]
        {
            0,
            1000,
            2400,
            4000,
            0
        })[(skill_level + 2) / 10];
        if (num2 > 0)
        {
            LPCValue lpcvalue2 = LPCValueFactory.CreateArray();
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(4709));
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(num2));
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(20809));
            LPCValue lpcvalue3 = LPCValueFactory.CreateMapping();
            lpcvalue3.AsMapping.Add("prop", lpcvalue2);
            lpcvalue3.AsMapping.Add("level", LPCValueFactory.Create(8));
            lpcvalue.AsArray.Add(lpcvalue3);
        }
        num3 = 8 + (skill_level + 2) / 10 * 10;
        num2 = (new int[]
        {
            0,
            1000,
            1400,
            1600,
            0
        })[(num3 + 2) / 10];
        if (num3 <= 28 && num3 < num && num2 > 0)
        {
            num = num3;
            LPCValue lpcvalue2 = LPCValueFactory.CreateArray();
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(4709));
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(num2));
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(20809));
            LPCValue lpcvalue3 = LPCValueFactory.CreateMapping();
            lpcvalue3.AsMapping.Add("prop", lpcvalue2);
            lpcvalue3.AsMapping.Add("level", LPCValueFactory.Create(num3));
            dictionary.Add(num3, lpcvalue3);
        }
        // Tiers start at rank 9 with totals 1500, 3600, and 6000. The increments are 1500, 2100,
        // and 2400.
        num2 = (new int[]
        {
            0,
            1500,
            3600,
            6000,
            0
        })[(skill_level + 1) / 10];
        if (num2 > 0)
        {
            LPCValue lpcvalue2 = LPCValueFactory.CreateArray();
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(4709));
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(num2));
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(20810));
            LPCValue lpcvalue3 = LPCValueFactory.CreateMapping();
            lpcvalue3.AsMapping.Add("prop", lpcvalue2);
            lpcvalue3.AsMapping.Add("level", LPCValueFactory.Create(9));
            lpcvalue.AsArray.Add(lpcvalue3);
        }
        num3 = 9 + (skill_level + 1) / 10 * 10;
        num2 = (new int[]
        {
            0,
            1500,
            2100,
            2400,
            0
        })[(num3 + 1) / 10];
        if (num3 <= 29 && num3 < num && num2 > 0)
        {
            num = num3;
            LPCValue lpcvalue2 = LPCValueFactory.CreateArray();
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(4709));
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(num2));
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(20810));
            LPCValue lpcvalue3 = LPCValueFactory.CreateMapping();
            lpcvalue3.AsMapping.Add("prop", lpcvalue2);
            lpcvalue3.AsMapping.Add("level", LPCValueFactory.Create(num3));
            dictionary.Add(num3, lpcvalue3);
        }
        // This is a count rather than a table lookup. It adds one at ranks 5, 15, and 25, so
        // skill_level 15 gives 2.
        num2 = (skill_level + 5) / 10;
        if (num2 > 0)
        {
            LPCValue lpcvalue2 = LPCValueFactory.CreateArray();
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(639));
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(num2));
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(20809));
            LPCValue lpcvalue3 = LPCValueFactory.CreateMapping();
            lpcvalue3.AsMapping.Add("prop", lpcvalue2);
            lpcvalue3.AsMapping.Add("level", LPCValueFactory.Create(5));
            lpcvalue.AsArray.Add(lpcvalue3);
        }
        // The next count rank is 5, 15, or 25. Each arrival always adds exactly 1.
        num3 = 5 + (skill_level + 5) / 10 * 10;
        // Unlike the stepped bonuses, this one does not compete through num. Every fixed unlock up
        // to rank 25 is listed.
        if (num3 <= 25)
        {
            LPCValue lpcvalue2 = LPCValueFactory.CreateArray();
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(639));
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(1));
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(20809));
            LPCValue lpcvalue3 = LPCValueFactory.CreateMapping();
            lpcvalue3.AsMapping.Add("prop", lpcvalue2);
            lpcvalue3.AsMapping.Add("level", LPCValueFactory.Create(num3));
            // The level goes into the list directly, so it is emitted whatever the stepped minimum
            // is.
            list.Add(num3);
            dictionary.Add(num3, lpcvalue3);
        }
        // This count rises at ranks 10, 20, and 30. skill_level 9 gives 0, so no earned entry is
        // added.
        num2 = skill_level / 10;
        if (num2 > 0)
        {
            LPCValue lpcvalue2 = LPCValueFactory.CreateArray();
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(639));
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(num2));
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(20810));
            LPCValue lpcvalue3 = LPCValueFactory.CreateMapping();
            lpcvalue3.AsMapping.Add("prop", lpcvalue2);
            lpcvalue3.AsMapping.Add("level", LPCValueFactory.Create(10));
            lpcvalue.AsArray.Add(lpcvalue3);
        }
        // The next count rank is 10, 20, or 30. At skill_level 30 this gives 40, which is past the
        // cap, so nothing is listed.
        num3 = 10 + skill_level / 10 * 10;
        if (num3 <= 30)
        {
            LPCValue lpcvalue2 = LPCValueFactory.CreateArray();
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(639));
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(1));
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(20810));
            LPCValue lpcvalue3 = LPCValueFactory.CreateMapping();
            lpcvalue3.AsMapping.Add("prop", lpcvalue2);
            lpcvalue3.AsMapping.Add("level", LPCValueFactory.Create(num3));
            list.Add(num3);
            dictionary.Add(num3, lpcvalue3);
        }
        // This adds the single earliest stepped step, if there is one. At or past every cap none
        // qualifies, and only fixed unlocks, if any, remain.
        if (num != int.MaxValue)
        {
            list.Add(num);
        }
        // Sorting by level orders the upcoming entries by when they arrive. The keys are distinct,
        // so no level is emitted twice.
        list.Sort();
        for (int i = 0; i < list.Count; i++)
        {
            // Every key in the list was added to the dictionary in the same branch, so this lookup
            // always finds its entry.
            lpcvalue.AsArray.Add(dictionary[list[i]]);
        }
        return lpcvalue;
    }


    /// <summary>
    /// This has the same structure and index rules as the skill above. Only the property ids, tag
    /// values, and totals differ. The same -4 to 35 skill_level range applies.
    /// </summary>
    private static object EX_SKILLS_PROP_VOODOO_SPECIALIZATION(int skill_level)
    {
        int num = int.MaxValue;
        List<int> list = new List<int>();
        Dictionary<int, LPCValue> dictionary = new Dictionary<int, LPCValue>();
        LPCValue lpcvalue = LPCValueFactory.CreateArray();
        int num2 = (new int[]
        {
            0,
            10,
            20,
            40,
            60,
            80,
            100,
            0
        })[(skill_level + 4) / 5];
        if (num2 > 0)
        {
            LPCValue lpcvalue2 = LPCValueFactory.CreateArray();
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(4699));
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(num2));
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(20490));
            LPCValue lpcvalue3 = LPCValueFactory.CreateMapping();
            lpcvalue3.AsMapping.Add("prop", lpcvalue2);
            lpcvalue3.AsMapping.Add("level", LPCValueFactory.Create(1));
            lpcvalue.AsArray.Add(lpcvalue3);
        }
        int num3 = 1 + (skill_level + 4) / 5 * 5;
        num2 = (new int[]
        {
            0,
            10,
            10,
            20,
            20,
            20,
            20,
            0
        })[(num3 + 4) / 5];
        if (num3 <= 26 && num3 < num && num2 > 0)
        {
            num = num3;
            LPCValue lpcvalue2 = LPCValueFactory.CreateArray();
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(4699));
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(num2));
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(20490));
            LPCValue lpcvalue3 = LPCValueFactory.CreateMapping();
            lpcvalue3.AsMapping.Add("prop", lpcvalue2);
            lpcvalue3.AsMapping.Add("level", LPCValueFactory.Create(num3));
            dictionary.Add(num3, lpcvalue3);
        }
        num2 = (new int[]
        {
            0,
            10,
            20,
            40,
            60,
            80,
            100,
            0
        })[(skill_level + 3) / 5];
        if (num2 > 0)
        {
            LPCValue lpcvalue2 = LPCValueFactory.CreateArray();
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(4699));
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(num2));
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(20491));
            LPCValue lpcvalue3 = LPCValueFactory.CreateMapping();
            lpcvalue3.AsMapping.Add("prop", lpcvalue2);
            lpcvalue3.AsMapping.Add("level", LPCValueFactory.Create(2));
            lpcvalue.AsArray.Add(lpcvalue3);
        }
        num3 = 2 + (skill_level + 3) / 5 * 5;
        num2 = (new int[]
        {
            0,
            10,
            10,
            20,
            20,
            20,
            20,
            0
        })[(num3 + 3) / 5];
        if (num3 <= 27 && num3 < num && num2 > 0)
        {
            num = num3;
            LPCValue lpcvalue2 = LPCValueFactory.CreateArray();
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(4699));
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(num2));
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(20491));
            LPCValue lpcvalue3 = LPCValueFactory.CreateMapping();
            lpcvalue3.AsMapping.Add("prop", lpcvalue2);
            lpcvalue3.AsMapping.Add("level", LPCValueFactory.Create(num3));
            dictionary.Add(num3, lpcvalue3);
        }
        // Tiers start at rank 3 with totals 30, 80, and 150. The next table holds the increments
        // 30, 50, and 70.
        num2 = (new int[]
        {
            0,
            30,
            80,
            150,
            0
        })[(skill_level + 7) / 10];
        if (num2 > 0)
        {
            LPCValue lpcvalue2 = LPCValueFactory.CreateArray();
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(4710));
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(num2));
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(20490));
            LPCValue lpcvalue3 = LPCValueFactory.CreateMapping();
            lpcvalue3.AsMapping.Add("prop", lpcvalue2);
            lpcvalue3.AsMapping.Add("level", LPCValueFactory.Create(3));
            lpcvalue.AsArray.Add(lpcvalue3);
        }
        num3 = 3 + (skill_level + 7) / 10 * 10;
        num2 = (new int[]
        {
            0,
            30,
            50,
            70,
            0
        })[(num3 + 7) / 10];
        if (num3 <= 23 && num3 < num && num2 > 0)
        {
            num = num3;
            LPCValue lpcvalue2 = LPCValueFactory.CreateArray();
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(4710));
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(num2));
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(20490));
            LPCValue lpcvalue3 = LPCValueFactory.CreateMapping();
            lpcvalue3.AsMapping.Add("prop", lpcvalue2);
            lpcvalue3.AsMapping.Add("level", LPCValueFactory.Create(num3));
            dictionary.Add(num3, lpcvalue3);
        }
        // Tiers start at rank 4 with totals 1000, 2400, and 4000, and increments 1000, 1400, and
        // 1600.
        num2 = (new int[]
        {
            0,
            1000,
            2400,
            4000,
            0
        })[(skill_level + 6) / 10];
        if (num2 > 0)
        {
            LPCValue lpcvalue2 = LPCValueFactory.CreateArray();
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(4702));
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(num2));
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(20491));
            LPCValue lpcvalue3 = LPCValueFactory.CreateMapping();
            lpcvalue3.AsMapping.Add("prop", lpcvalue2);
            lpcvalue3.AsMapping.Add("level", LPCValueFactory.Create(4));
            lpcvalue.AsArray.Add(lpcvalue3);
        }
        num3 = 4 + (skill_level + 6) / 10 * 10;
        num2 = (new int[]
        {
            0,
            1000,
            1400,
            1600,
            0
        })[(num3 + 6) / 10];
        if (num3 <= 24 && num3 < num && num2 > 0)
        {
            num = num3;
            LPCValue lpcvalue2 = LPCValueFactory.CreateArray();
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(4702));
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(num2));
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(20491));
            LPCValue lpcvalue3 = LPCValueFactory.CreateMapping();
            lpcvalue3.AsMapping.Add("prop", lpcvalue2);
            lpcvalue3.AsMapping.Add("level", LPCValueFactory.Create(num3));
            dictionary.Add(num3, lpcvalue3);
        }
        // Tiers start at rank 8 with totals 300, 800, and 1500, and increments 300, 500, and 700.
        num2 = (new int[]
        {
            0,
            300,
            800,
            1500,
            0
        })[(skill_level + 2) / 10];
        if (num2 > 0)
        {
            LPCValue lpcvalue2 = LPCValueFactory.CreateArray();
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(4711));
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(num2));
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(20490));
            LPCValue lpcvalue3 = LPCValueFactory.CreateMapping();
            lpcvalue3.AsMapping.Add("prop", lpcvalue2);
            lpcvalue3.AsMapping.Add("level", LPCValueFactory.Create(8));
            lpcvalue.AsArray.Add(lpcvalue3);
        }
        num3 = 8 + (skill_level + 2) / 10 * 10;
        num2 = (new int[]
        {
            0,
            300,
            500,
            700,
            0
        })[(num3 + 2) / 10];
        if (num3 <= 28 && num3 < num && num2 > 0)
        {
            num = num3;
            LPCValue lpcvalue2 = LPCValueFactory.CreateArray();
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(4711));
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(num2));
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(20490));
            LPCValue lpcvalue3 = LPCValueFactory.CreateMapping();
            lpcvalue3.AsMapping.Add("prop", lpcvalue2);
            lpcvalue3.AsMapping.Add("level", LPCValueFactory.Create(num3));
            dictionary.Add(num3, lpcvalue3);
        }
        // Tiers start at rank 9 with totals 70, 170, and 300, and increments 70, 100, and 130.
        num2 = (new int[]
        {
            0,
            70,
            170,
            300,
            0
        })[(skill_level + 1) / 10];
        if (num2 > 0)
        {
            LPCValue lpcvalue2 = LPCValueFactory.CreateArray();
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(4696));
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(num2));
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(20491));
            LPCValue lpcvalue3 = LPCValueFactory.CreateMapping();
            lpcvalue3.AsMapping.Add("prop", lpcvalue2);
            lpcvalue3.AsMapping.Add("level", LPCValueFactory.Create(9));
            lpcvalue.AsArray.Add(lpcvalue3);
        }
        num3 = 9 + (skill_level + 1) / 10 * 10;
        num2 = (new int[]
        {
            0,
            70,
            100,
            130,
            0
        })[(num3 + 1) / 10];
        if (num3 <= 29 && num3 < num && num2 > 0)
        {
            num = num3;
            LPCValue lpcvalue2 = LPCValueFactory.CreateArray();
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(4696));
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(num2));
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(20491));
            LPCValue lpcvalue3 = LPCValueFactory.CreateMapping();
            lpcvalue3.AsMapping.Add("prop", lpcvalue2);
            lpcvalue3.AsMapping.Add("level", LPCValueFactory.Create(num3));
            dictionary.Add(num3, lpcvalue3);
        }
        // This count adds one at ranks 5, 15, and 25, and it is always listed as an unlock of +1.
        num2 = (skill_level + 5) / 10;
        if (num2 > 0)
        {
            LPCValue lpcvalue2 = LPCValueFactory.CreateArray();
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(639));
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(num2));
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(20490));
            LPCValue lpcvalue3 = LPCValueFactory.CreateMapping();
            lpcvalue3.AsMapping.Add("prop", lpcvalue2);
            lpcvalue3.AsMapping.Add("level", LPCValueFactory.Create(5));
            lpcvalue.AsArray.Add(lpcvalue3);
        }
        num3 = 5 + (skill_level + 5) / 10 * 10;
        if (num3 <= 25)
        {
            LPCValue lpcvalue2 = LPCValueFactory.CreateArray();
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(639));
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(1));
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(20490));
            LPCValue lpcvalue3 = LPCValueFactory.CreateMapping();
            lpcvalue3.AsMapping.Add("prop", lpcvalue2);
            lpcvalue3.AsMapping.Add("level", LPCValueFactory.Create(num3));
            list.Add(num3);
            dictionary.Add(num3, lpcvalue3);
        }
        // This count adds one at ranks 10, 20, and 30.
        num2 = skill_level / 10;
        if (num2 > 0)
        {
            LPCValue lpcvalue2 = LPCValueFactory.CreateArray();
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(639));
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(num2));
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(20491));
            LPCValue lpcvalue3 = LPCValueFactory.CreateMapping();
            lpcvalue3.AsMapping.Add("prop", lpcvalue2);
            lpcvalue3.AsMapping.Add("level", LPCValueFactory.Create(10));
            lpcvalue.AsArray.Add(lpcvalue3);
        }
        num3 = 10 + skill_level / 10 * 10;
        if (num3 <= 30)
        {
            LPCValue lpcvalue2 = LPCValueFactory.CreateArray();
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(639));
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(1));
            lpcvalue2.AsArray.Add(LPCValueFactory.Create(20491));
            LPCValue lpcvalue3 = LPCValueFactory.CreateMapping();
            lpcvalue3.AsMapping.Add("prop", lpcvalue2);
            lpcvalue3.AsMapping.Add("level", LPCValueFactory.Create(num3));
            list.Add(num3);
            dictionary.Add(num3, lpcvalue3);
        }
        // Only the earliest stepped step is appended. The caps 23 to 29 limit it exactly as in the
        // skill above.
        if (num != int.MaxValue)
        {
            list.Add(num);
        }
        list.Sort();
        for (int i = 0; i < list.Count; i++)
        {
            lpcvalue.AsArray.Add(dictionary[list[i]]);
        }
        return lpcvalue;
    }
}
