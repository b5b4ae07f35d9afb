/*
 * Builds, for a skill rank, the list of property bonuses a skill grants. Each bonus is an LPC
 * mapping that holds a "prop" triple and the "level" it belongs to. Both methods run eight bonus
 * streams in the same order. Each stream reads a cumulative table by how many of its unlock ranks
 * the current rank has passed, and appends the current bonus when it is non-zero. It then works
 * out its next unlock rank and the increase that rank brings. The result lists every current bonus
 * first, then the upcoming ones sorted by rank, where the six stepped streams add only their
 * earliest step.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Logic;
using Logic.LPC;

public partial class ScriptM
{
    /// <summary>
    /// Returns the LPC array built in entries. Worked for skill_level 7: current bonuses come from
    /// streams at ranks 1, 2, 3, 4 and 5 (amounts 20, 20, 20, 30 and 1). The stepped candidates
    /// start at rank 11, then rank 8 (amount 1000) undercuts it. The fixed unlocks add ranks 15 and
    /// 10. The upcoming part is therefore ordered 8, 10, 15.
    /// </summary>
    private static object EX_SKILLS_PROP_STORM_DOMINATED(int skill_level)
    {
        // Tracks the lowest next-step rank found among the six stepped streams. int.MaxValue means
        // no stepped stream has a further step.
        int earliestStepLevel = int.MaxValue;
        // Holds the ranks whose upcoming entries will be appended. It collects the fixed-stream
        // unlocks, plus the single stepped rank added at the end.
        List<int> upcomingLevels = new List<int>();
        // Keys never collide. Each stream's unlock ranks fall in its own residue mod 10 (1 and 6,
        // 2 and 7, 3, 4, 8, 9, 5, 0), so Dictionary.Add does not throw on a repeated key.
        Dictionary<int, LPCValue> upcomingByLevel = new Dictionary<int, LPCValue>();
        // Current bonuses are appended here as each stream is processed. Upcoming entries are
        // appended only after the sort at the end.
        LPCValue entries = LPCValueFactory.CreateArray();
        // The table is cumulative and indexed by how many of ranks 1, 6, 11, 16, 21 and 26 the
        // skill has reached. For example, skill_level 7 gives (7+4)/5 = 2 and amount 20. For skill
        // levels 0 to 30, every index this method computes stays inside its table.
        int amount = (new int[]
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
        // A zero amount (rank 0) adds no current entry, so the output can start with fewer current
        // bonuses than streams.
        if (amount > 0)
        {
            // The triple is property id, amount, then a second id shared by alternating streams in
            // this method.
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4699));
            prop.AsArray.Add(LPCValueFactory.Create(amount));
            prop.AsArray.Add(LPCValueFactory.Create(20809));
            // The current entry's "level" is always the stream's first unlock rank (1 here), not
            // the rank that produced the amount.
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(1));
            entries.AsArray.Add(entry);
        }
        // Rounds up to the next rank of the form 1 + 5k above skill_level. For example, 7 gives 1
        // + 2*5 = 11, and 0 gives 1.
        int nextLevel = 1 + (skill_level + 4) / 5 * 5;
        // This table holds the differences between consecutive values of the cumulative table
        // above (10, 10, 20, 20, 20, 20). The upcoming entry therefore carries the gain at that
        // rank, not the new total.
        amount = (new int[]
        {
            0,
            10,
            10,
            20,
            20,
            20,
            20,
            0
        })[(nextLevel + 4) / 5];
        // The cap 26 is the last rank that still raises this bonus. The check nextLevel < earliestStepLevel keeps
        // only the earliest upcoming step across all stepped bonuses. Streams tested later win
        // only if they arrive strictly sooner.
        if (nextLevel <= 26 && nextLevel < earliestStepLevel && amount > 0)
        {
            // As the first stepped stream, this always wins whenever its step exists, because
            // earliestStepLevel is still int.MaxValue.
            earliestStepLevel = nextLevel;
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4699));
            prop.AsArray.Add(LPCValueFactory.Create(amount));
            prop.AsArray.Add(LPCValueFactory.Create(20809));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(nextLevel));
            // The entry is stored even when a later stream moves earliestStepLevel lower. Only the key left in
            // earliestStepLevel is read back.
            upcomingByLevel.Add(nextLevel, entry);
        }
        // The same cumulative table, shifted by one rank. Its tiers open at ranks 2, 7, 12 and so
        // on, so (skill_level + 3) / 5 counts how many of those are reached.
        amount = (new int[]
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
        if (amount > 0)
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4699));
            prop.AsArray.Add(LPCValueFactory.Create(amount));
            prop.AsArray.Add(LPCValueFactory.Create(20810));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(2));
            entries.AsArray.Add(entry);
        }
        // For skill_level 7, this gives 2 + 2*5 = 12, which loses to an earlier candidate of 11
        // from the first stream.
        nextLevel = 2 + (skill_level + 3) / 5 * 5;
        amount = (new int[]
        {
            0,
            10,
            10,
            20,
            20,
            20,
            20,
            0
        })[(nextLevel + 3) / 5];
        // The cap 27 is 2 + 5*5, the last rank whose difference table entry is non-zero.
        if (nextLevel <= 27 && nextLevel < earliestStepLevel && amount > 0)
        {
            earliestStepLevel = nextLevel;
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4699));
            prop.AsArray.Add(LPCValueFactory.Create(amount));
            prop.AsArray.Add(LPCValueFactory.Create(20810));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(nextLevel));
            upcomingByLevel.Add(nextLevel, entry);
        }
        // The tiers open every 10 ranks starting at 3 (3, 13, 23), so three tiers and a trailing 0
        // cover the range.
        amount = (new int[]
        {
            0,
            20,
            50,
            100,
            0
        })[(skill_level + 7) / 10];
        if (amount > 0)
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4724));
            prop.AsArray.Add(LPCValueFactory.Create(amount));
            prop.AsArray.Add(LPCValueFactory.Create(20809));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(3));
            entries.AsArray.Add(entry);
        }
        // For skill_level 7, this gives 3 + 1*10 = 13, whose gain is 50 - 20 = 30 from the
        // difference table.
        nextLevel = 3 + (skill_level + 7) / 10 * 10;
        amount = (new int[]
        {
            0,
            20,
            30,
            50,
            0
        })[(nextLevel + 7) / 10];
        // This is the third stepped competitor. It replaces the earlier candidate only with a
        // strictly smaller rank.
        if (nextLevel <= 23 && nextLevel < earliestStepLevel && amount > 0)
        {
            earliestStepLevel = nextLevel;
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4724));
            prop.AsArray.Add(LPCValueFactory.Create(amount));
            prop.AsArray.Add(LPCValueFactory.Create(20809));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(nextLevel));
            upcomingByLevel.Add(nextLevel, entry);
        }
        // Tiers open at ranks 4, 14 and 24. For skill_level 7, (7+6)/10 = 1 gives 30 at level 4.
        amount = (new int[]
        {
            0,
            30,
            80,
            150,
            0
        })[(skill_level + 6) / 10];
        if (amount > 0)
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4723));
            prop.AsArray.Add(LPCValueFactory.Create(amount));
            prop.AsArray.Add(LPCValueFactory.Create(20810));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(4));
            entries.AsArray.Add(entry);
        }
        // The next rank is of the form 4 + 10k, capped at 24 by the check below.
        nextLevel = 4 + (skill_level + 6) / 10 * 10;
        amount = (new int[]
        {
            0,
            30,
            50,
            70,
            0
        })[(nextLevel + 6) / 10];
        if (nextLevel <= 24 && nextLevel < earliestStepLevel && amount > 0)
        {
            earliestStepLevel = nextLevel;
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4723));
            prop.AsArray.Add(LPCValueFactory.Create(amount));
            prop.AsArray.Add(LPCValueFactory.Create(20810));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(nextLevel));
            upcomingByLevel.Add(nextLevel, entry);
        }
        // Tiers open at ranks 8, 18 and 28. Below rank 8 the index is 0, so no current entry is
        // added, though the next step at rank 8 can still become the earliest.
        amount = (new int[]
        {
            0,
            1000,
            2400,
            4000,
            0
        })[(skill_level + 2) / 10];
        if (amount > 0)
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4709));
            prop.AsArray.Add(LPCValueFactory.Create(amount));
            prop.AsArray.Add(LPCValueFactory.Create(20809));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(8));
            entries.AsArray.Add(entry);
        }
        // For skill_level 7, nextLevel is 8 and its gain is 1000. Because 8 is below the earlier
        // candidate 11, this stream takes over earliestStepLevel.
        nextLevel = 8 + (skill_level + 2) / 10 * 10;
        amount = (new int[]
        {
            0,
            1000,
            1400,
            1600,
            0
        })[(nextLevel + 2) / 10];
        if (nextLevel <= 28 && nextLevel < earliestStepLevel && amount > 0)
        {
            earliestStepLevel = nextLevel;
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4709));
            prop.AsArray.Add(LPCValueFactory.Create(amount));
            prop.AsArray.Add(LPCValueFactory.Create(20809));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(nextLevel));
            upcomingByLevel.Add(nextLevel, entry);
        }
        // Tiers open at ranks 9, 19 and 29, with values 1500, 3600 and 6000.
        amount = (new int[]
        {
            0,
            1500,
            3600,
            6000,
            0
        })[(skill_level + 1) / 10];
        if (amount > 0)
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4709));
            prop.AsArray.Add(LPCValueFactory.Create(amount));
            prop.AsArray.Add(LPCValueFactory.Create(20810));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(9));
            entries.AsArray.Add(entry);
        }
        // The next rank is of the form 9 + 10k, and 29 is the last one allowed by the check below.
        nextLevel = 9 + (skill_level + 1) / 10 * 10;
        amount = (new int[]
        {
            0,
            1500,
            2100,
            2400,
            0
        })[(nextLevel + 1) / 10];
        if (nextLevel <= 29 && nextLevel < earliestStepLevel && amount > 0)
        {
            earliestStepLevel = nextLevel;
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4709));
            prop.AsArray.Add(LPCValueFactory.Create(amount));
            prop.AsArray.Add(LPCValueFactory.Create(20810));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(nextLevel));
            upcomingByLevel.Add(nextLevel, entry);
        }
        // No table here: the amount is simply the count of ranks 5, 15 and 25 reached, so
        // skill_level 30 gives 3.
        amount = (skill_level + 5) / 10;
        if (amount > 0)
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(639));
            prop.AsArray.Add(LPCValueFactory.Create(amount));
            prop.AsArray.Add(LPCValueFactory.Create(20809));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(5));
            entries.AsArray.Add(entry);
        }
        // Each fixed unlock always adds exactly 1. For skill_level 7, the next one is 5 + 10 = 15.
        nextLevel = 5 + (skill_level + 5) / 10 * 10;
        // Unlike the stepped bonuses, this one does not compete through earliestStepLevel. Every fixed unlock up
        // to rank 25 is listed.
        if (nextLevel <= 25)
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(639));
            prop.AsArray.Add(LPCValueFactory.Create(1));
            prop.AsArray.Add(LPCValueFactory.Create(20809));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(nextLevel));
            upcomingLevels.Add(nextLevel);
            upcomingByLevel.Add(nextLevel, entry);
        }
        // Counts ranks 10, 20 and 30 reached. For example, skill_level 25 gives 2.
        amount = skill_level / 10;
        if (amount > 0)
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(639));
            prop.AsArray.Add(LPCValueFactory.Create(amount));
            prop.AsArray.Add(LPCValueFactory.Create(20810));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(10));
            entries.AsArray.Add(entry);
        }
        // The next multiple of 10 strictly above skill_level. At skill_level 30 it is 40, which is
        // past the cap, so nothing more is listed.
        nextLevel = 10 + skill_level / 10 * 10;
        if (nextLevel <= 30)
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(639));
            prop.AsArray.Add(LPCValueFactory.Create(1));
            prop.AsArray.Add(LPCValueFactory.Create(20810));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(nextLevel));
            upcomingLevels.Add(nextLevel);
            upcomingByLevel.Add(nextLevel, entry);
        }
        // The single winning stepped rank joins the fixed unlocks. Entries for the losing stepped
        // candidates remain in the dictionary but are never read.
        if (earliestStepLevel != int.MaxValue)
        {
            upcomingLevels.Add(earliestStepLevel);
        }
        // Sorting by rank interleaves the fixed unlocks with the stepped step, so the upcoming
        // entries read in the order they will be reached.
        upcomingLevels.Sort();
        // Every rank in upcomingLevels was added to upcomingByLevel in the same branch, so the
        // lookup always finds its key.
        for (int i = 0; i < upcomingLevels.Count; i++)
        {
            entries.AsArray.Add(upcomingByLevel[upcomingLevels[i]]);
        }
        // Returned as object. The caller receives the LPC array with current bonuses first, then
        // upcoming ones.
        return entries;
    }


    /// <summary>
    /// Same procedure as the method above, with different property ids and amounts, and with the
    /// third triple value alternating between two other ids. Worked for skill_level 0: there are no
    /// current bonuses, the stepped candidate at rank 1 (gain 10) wins, and the fixed unlocks add
    /// ranks 5 and 10, giving upcoming ranks 1, 5 and 10.
    /// </summary>
    private static object EX_SKILLS_PROP_VOODOO_SPECIALIZATION(int skill_level)
    {
        int earliestStepLevel = int.MaxValue;
        List<int> upcomingLevels = new List<int>();
        Dictionary<int, LPCValue> upcomingByLevel = new Dictionary<int, LPCValue>();
        LPCValue entries = LPCValueFactory.CreateArray();
        // This cumulative table and its tiers at ranks 1, 6, 11 and so on match the first stream
        // of the method above.
        int amount = (new int[]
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
        if (amount > 0)
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4699));
            prop.AsArray.Add(LPCValueFactory.Create(amount));
            prop.AsArray.Add(LPCValueFactory.Create(20490));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(1));
            entries.AsArray.Add(entry);
        }
        // skill_level 0 gives nextLevel 1 and index (1+4)/5 = 1, so the first step brings 10.
        int nextLevel = 1 + (skill_level + 4) / 5 * 5;
        amount = (new int[]
        {
            0,
            10,
            10,
            20,
            20,
            20,
            20,
            0
        })[(nextLevel + 4) / 5];
        // Every later stepped stream must offer a rank below this one to replace it.
        if (nextLevel <= 26 && nextLevel < earliestStepLevel && amount > 0)
        {
            earliestStepLevel = nextLevel;
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4699));
            prop.AsArray.Add(LPCValueFactory.Create(amount));
            prop.AsArray.Add(LPCValueFactory.Create(20490));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(nextLevel));
            upcomingByLevel.Add(nextLevel, entry);
        }
        // Tiers open at ranks 2, 7, 12 and so on, and the bonus is tagged with level 2.
        amount = (new int[]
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
        if (amount > 0)
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4699));
            prop.AsArray.Add(LPCValueFactory.Create(amount));
            prop.AsArray.Add(LPCValueFactory.Create(20491));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(2));
            entries.AsArray.Add(entry);
        }
        // The next rank is of the form 2 + 5k, and the check below accepts at most 27.
        nextLevel = 2 + (skill_level + 3) / 5 * 5;
        amount = (new int[]
        {
            0,
            10,
            10,
            20,
            20,
            20,
            20,
            0
        })[(nextLevel + 3) / 5];
        if (nextLevel <= 27 && nextLevel < earliestStepLevel && amount > 0)
        {
            earliestStepLevel = nextLevel;
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4699));
            prop.AsArray.Add(LPCValueFactory.Create(amount));
            prop.AsArray.Add(LPCValueFactory.Create(20491));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(nextLevel));
            upcomingByLevel.Add(nextLevel, entry);
        }
        // Tiers open at ranks 3, 13 and 23 with values 30, 80 and 150. The difference table that
        // follows lists 30, 50 and 70.
        amount = (new int[]
        {
            0,
            30,
            80,
            150,
            0
        })[(skill_level + 7) / 10];
        if (amount > 0)
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4710));
            prop.AsArray.Add(LPCValueFactory.Create(amount));
            prop.AsArray.Add(LPCValueFactory.Create(20490));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(3));
            entries.AsArray.Add(entry);
        }
        // For skill_level 0, this gives 3. It loses to the earlier candidate of rank 1.
        nextLevel = 3 + (skill_level + 7) / 10 * 10;
        amount = (new int[]
        {
            0,
            30,
            50,
            70,
            0
        })[(nextLevel + 7) / 10];
        if (nextLevel <= 23 && nextLevel < earliestStepLevel && amount > 0)
        {
            earliestStepLevel = nextLevel;
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4710));
            prop.AsArray.Add(LPCValueFactory.Create(amount));
            prop.AsArray.Add(LPCValueFactory.Create(20490));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(nextLevel));
            upcomingByLevel.Add(nextLevel, entry);
        }
        // Tiers open at ranks 4, 14 and 24. For skill_level 10, (10+6)/10 = 1 gives 1000 at level
        // 4.
        amount = (new int[]
        {
            0,
            1000,
            2400,
            4000,
            0
        })[(skill_level + 6) / 10];
        if (amount > 0)
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4702));
            prop.AsArray.Add(LPCValueFactory.Create(amount));
            prop.AsArray.Add(LPCValueFactory.Create(20491));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(4));
            entries.AsArray.Add(entry);
        }
        // The next rank is of the form 4 + 10k. Its gain comes from the difference table 1000,
        // 1400, 1600.
        nextLevel = 4 + (skill_level + 6) / 10 * 10;
        amount = (new int[]
        {
            0,
            1000,
            1400,
            1600,
            0
        })[(nextLevel + 6) / 10];
        if (nextLevel <= 24 && nextLevel < earliestStepLevel && amount > 0)
        {
            earliestStepLevel = nextLevel;
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4702));
            prop.AsArray.Add(LPCValueFactory.Create(amount));
            prop.AsArray.Add(LPCValueFactory.Create(20491));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(nextLevel));
            upcomingByLevel.Add(nextLevel, entry);
        }
        // Tiers open at ranks 8, 18 and 28 with values 300, 800 and 1500.
        amount = (new int[]
        {
            0,
            300,
            800,
            1500,
            0
        })[(skill_level + 2) / 10];
        if (amount > 0)
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4711));
            prop.AsArray.Add(LPCValueFactory.Create(amount));
            prop.AsArray.Add(LPCValueFactory.Create(20490));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(8));
            entries.AsArray.Add(entry);
        }
        // The next rank is of the form 8 + 10k, and the check below accepts at most 28.
        nextLevel = 8 + (skill_level + 2) / 10 * 10;
        amount = (new int[]
        {
            0,
            300,
            500,
            700,
            0
        })[(nextLevel + 2) / 10];
        if (nextLevel <= 28 && nextLevel < earliestStepLevel && amount > 0)
        {
            earliestStepLevel = nextLevel;
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4711));
            prop.AsArray.Add(LPCValueFactory.Create(amount));
            prop.AsArray.Add(LPCValueFactory.Create(20490));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(nextLevel));
            upcomingByLevel.Add(nextLevel, entry);
        }
        // Tiers open at ranks 9, 19 and 29. The difference table that follows lists 70, 100 and
        // 130, which sum back to 300.
        amount = (new int[]
        {
            0,
            70,
            170,
            300,
            0
        })[(skill_level + 1) / 10];
        if (amount > 0)
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4696));
            prop.AsArray.Add(LPCValueFactory.Create(amount));
            prop.AsArray.Add(LPCValueFactory.Create(20491));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(9));
            entries.AsArray.Add(entry);
        }
        // The next rank is of the form 9 + 10k. It becomes the earliest step only when every
        // earlier stream has a later or no candidate.
        nextLevel = 9 + (skill_level + 1) / 10 * 10;
        amount = (new int[]
        {
            0,
            70,
            100,
            130,
            0
        })[(nextLevel + 1) / 10];
        if (nextLevel <= 29 && nextLevel < earliestStepLevel && amount > 0)
        {
            earliestStepLevel = nextLevel;
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4696));
            prop.AsArray.Add(LPCValueFactory.Create(amount));
            prop.AsArray.Add(LPCValueFactory.Create(20491));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(nextLevel));
            upcomingByLevel.Add(nextLevel, entry);
        }
        // Counts ranks 5, 15 and 25 reached, with the same id as the fixed stream above but a
        // different third value.
        amount = (skill_level + 5) / 10;
        if (amount > 0)
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(639));
            prop.AsArray.Add(LPCValueFactory.Create(amount));
            prop.AsArray.Add(LPCValueFactory.Create(20490));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(5));
            entries.AsArray.Add(entry);
        }
        // Fixed unlocks are listed directly, whatever rank the stepped streams chose. For
        // skill_level 0, rank 5 is listed.
        nextLevel = 5 + (skill_level + 5) / 10 * 10;
        if (nextLevel <= 25)
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(639));
            prop.AsArray.Add(LPCValueFactory.Create(1));
            prop.AsArray.Add(LPCValueFactory.Create(20490));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(nextLevel));
            upcomingLevels.Add(nextLevel);
            upcomingByLevel.Add(nextLevel, entry);
        }
        // Counts ranks 10, 20 and 30 reached.
        amount = skill_level / 10;
        if (amount > 0)
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(639));
            prop.AsArray.Add(LPCValueFactory.Create(amount));
            prop.AsArray.Add(LPCValueFactory.Create(20491));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(10));
            entries.AsArray.Add(entry);
        }
        // The next multiple of 10 above skill_level. It is listed while it is at most 30.
        nextLevel = 10 + skill_level / 10 * 10;
        if (nextLevel <= 30)
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(639));
            prop.AsArray.Add(LPCValueFactory.Create(1));
            prop.AsArray.Add(LPCValueFactory.Create(20491));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(nextLevel));
            upcomingLevels.Add(nextLevel);
            upcomingByLevel.Add(nextLevel, entry);
        }
        // Only one stepped rank is added, so at most three upcoming entries are appended: two
        // fixed unlocks plus the earliest step.
        if (earliestStepLevel != int.MaxValue)
        {
            upcomingLevels.Add(earliestStepLevel);
        }
        // After the sort, upcoming entries follow rank order, not stream order.
        upcomingLevels.Sort();
        for (int i = 0; i < upcomingLevels.Count; i++)
        {
            entries.AsArray.Add(upcomingByLevel[upcomingLevels[i]]);
        }
        return entries;
    }
}
