/*
 * Builds LPC arrays that list prop bonuses for two skills at a given skill level: the bonuses
 * already earned, then the next ones still to come. Each method walks a fixed series of tiers. A
 * tier reads its current total from a table indexed by a bucketed skill level and, if that total
 * is nonzero, appends a {"prop", "level"} mapping straight to the result. It then works out the
 * skill level at which the tier next rises and the gain at that point. Only the lowest such level
 * among the competing tiers survives in nextLevel, while the last two tiers' upcoming steps are
 * always kept. Upcoming entries wait in a dictionary keyed by level and are appended after the
 * earned ones, sorted by level.
 */
using Logic.LPC;
using System;
using System.Collections.Generic;
public partial class ScriptM {

    /// <summary>
    /// Each prop here is a three-element array [id, amount, 20818 or 20819]. Earned entries come
    /// out in tier order (levels 1, 2, 3, 4, 8, 9, 5, 10), not sorted; only the upcoming part is
    /// sorted. skill_level values 0 to 30 keep every table index in range, but at 31 the first
    /// tier's look-ahead index reaches 8 and runs past its eight-entry table.
    /// </summary>
    private static object EX_SKILLS_PROP_SOUL_RITUAL(int skill_level) {
        // int.MaxValue is the sentinel for no competing tier having offered an upcoming level yet,
        // and a candidate must be strictly lower to replace it.
        int nextLevel = 0x7fffffff;
        // Holds the dictionary keys to emit: the winning nextLevel plus the upcoming levels of the
        // two always-shown tiers.
        List<int> levels = new List<int>();
        // A candidate that is later beaten by a lower level stays in here unused, because only
        // keys listed in levels are read back. Candidate levels of different tiers have distinct
        // remainders mod 10, so Add never meets a duplicate key.
        Dictionary<int, LPCValue> entries = new Dictionary<int, LPCValue>();
        LPCValue result = LPCValueFactory.CreateArray();

        LPCValue prop;
        LPCValue entry;
        // (skill_level + 4) / 5 is 0 at skill 0, 1 for 1..5 and 2 for 6..10, so this bonus first
        // appears at skill 1 and rises every 5 levels. The trailing 0 makes the index one past the
        // top tier read as no bonus.
        int amount = new int[]{0,10,20,40,60,80,100,0}[(skill_level + 4) / 5];
        if (amount > 0) {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4699));
            prop.AsArray.Add(LPCValueFactory.Create(amount));
            prop.AsArray.Add(LPCValueFactory.Create(20818));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(1));
            result.AsArray.Add(entry);
        }
        // This is the skill level at which the index above next increases. For skill 7, the index
        // is 2, so the level is 11. The second table holds the differences between consecutive
        // totals in the first (40 - 20 = 20 at index 3), so the upcoming entry carries the gain,
        // not the new total.
        int level = 1 + (skill_level + 4) / 5 * 5;
        amount = new int[]{0,10,10,20,20,20,20,0}[(level + 4) / 5];
        // The cap 26 is the last level where this tier still rises; from skill 26 on the
        // look-ahead reaches 31 and reads the trailing 0.
        if (level <= 26 && level < nextLevel && amount > 0) {
            nextLevel = level;
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4699));
            prop.AsArray.Add(LPCValueFactory.Create(amount));
            prop.AsArray.Add(LPCValueFactory.Create(20818));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(level));
            entries.Add(level, entry);
        }
        // Same pattern shifted by one level: the offset 3 makes the bonus start at skill 2 and
        // rise at 7, 12, 17 and so on.
        amount = new int[]{0,10,20,40,60,80,100,0}[(skill_level + 3) / 5];
        if (amount > 0) {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4699));
            prop.AsArray.Add(LPCValueFactory.Create(amount));
            prop.AsArray.Add(LPCValueFactory.Create(20819));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(2));
            result.AsArray.Add(entry);
        }
        // At skill 7 this gives 12 with gain 20, which loses to the 11 already held, so it is
        // stored but not emitted.
        level = 2 + (skill_level + 3) / 5 * 5;
        amount = new int[]{0,10,10,20,20,20,20,0}[(level + 3) / 5];
        if (level <= 27 && level < nextLevel && amount > 0) {
            nextLevel = level;
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4699));
            prop.AsArray.Add(LPCValueFactory.Create(amount));
            prop.AsArray.Add(LPCValueFactory.Create(20819));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(level));
            entries.Add(level, entry);
        }
        // Ten-level buckets: (skill_level + 7) / 10 first becomes 1 at skill 3 and then steps up
        // at 13 and 23.
        amount = new int[]{0,20,50,100,0}[(skill_level + 7) / 10];
        if (amount > 0) {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4736));
            prop.AsArray.Add(LPCValueFactory.Create(amount));
            prop.AsArray.Add(LPCValueFactory.Create(20818));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(3));
            result.AsArray.Add(entry);
        }
        // Look-ahead levels step by 10 here (3, 13, 23), and the cap 23 stops offering once skill
        // reaches 23.
        level = 3 + (skill_level + 7) / 10 * 10;
        amount = new int[]{0,20,30,50,0}[(level + 7) / 10];
        if (level <= 23 && level < nextLevel && amount > 0) {
            nextLevel = level;
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4736));
            prop.AsArray.Add(LPCValueFactory.Create(amount));
            prop.AsArray.Add(LPCValueFactory.Create(20818));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(level));
            entries.Add(level, entry);
        }
        // Starts at skill 4 and steps up at 14 and 24.
        amount = new int[]{0,30,80,150,0}[(skill_level + 6) / 10];
        if (amount > 0) {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4742));
            prop.AsArray.Add(LPCValueFactory.Create(amount));
            prop.AsArray.Add(LPCValueFactory.Create(20819));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(4));
            result.AsArray.Add(entry);
        }
        level = 4 + (skill_level + 6) / 10 * 10;
        amount = new int[]{0,30,50,70,0}[(level + 6) / 10];
        if (level <= 24 && level < nextLevel && amount > 0) {
            nextLevel = level;
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4742));
            prop.AsArray.Add(LPCValueFactory.Create(amount));
            prop.AsArray.Add(LPCValueFactory.Create(20819));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(level));
            entries.Add(level, entry);
        }
        // Starts at skill 8. Skill 7 reads index 0 here, so nothing earned is added for this tier.
        amount = new int[]{0,500,1200,2000,0}[(skill_level + 2) / 10];
        if (amount > 0) {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4707));
            prop.AsArray.Add(LPCValueFactory.Create(amount));
            prop.AsArray.Add(LPCValueFactory.Create(20818));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(8));
            result.AsArray.Add(entry);
        }
        // For skill 7, the level is 8 and the gain is 500 (index 1), which is below the 11 held
        // from the first tier, so nextLevel becomes 8.
        level = 8 + (skill_level + 2) / 10 * 10;
        amount = new int[]{0,500,700,800,0}[(level + 2) / 10];
        if (level <= 28 && level < nextLevel && amount > 0) {
            nextLevel = level;
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4707));
            prop.AsArray.Add(LPCValueFactory.Create(amount));
            prop.AsArray.Add(LPCValueFactory.Create(20818));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(level));
            entries.Add(level, entry);
        }
        // Starts at skill 9. At skill 7 its look-ahead of 9 loses to 8.
        amount = new int[]{0,1000,2400,4000,0}[(skill_level + 1) / 10];
        if (amount > 0) {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4707));
            prop.AsArray.Add(LPCValueFactory.Create(amount));
            prop.AsArray.Add(LPCValueFactory.Create(20819));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(9));
            result.AsArray.Add(entry);
        }
        level = 9 + (skill_level + 1) / 10 * 10;
        amount = new int[]{0,1000,1400,1600,0}[(level + 1) / 10];
        if (level <= 29 && level < nextLevel && amount > 0) {
            nextLevel = level;
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4707));
            prop.AsArray.Add(LPCValueFactory.Create(amount));
            prop.AsArray.Add(LPCValueFactory.Create(20819));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(level));
            entries.Add(level, entry);
        }
        // This tier has no table: the amount is a count rising by one every 10 levels from skill 5
        // (5..14 give 1, 15..24 give 2).
        amount = (skill_level + 5) / 10;
        if (amount > 0) {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(639));
            prop.AsArray.Add(LPCValueFactory.Create(amount));
            prop.AsArray.Add(LPCValueFactory.Create(20818));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(5));
            result.AsArray.Add(entry);
        }
        // This tier does not compete for nextLevel. Its next step, always a gain of 1, is shown
        // whenever it lies at or below 25; skill 7 gives 15.
        level = 5 + (skill_level + 5) / 10 * 10;
        if (level <= 25) {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(639));
            prop.AsArray.Add(LPCValueFactory.Create(1));
            prop.AsArray.Add(LPCValueFactory.Create(20818));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(level));
            levels.Add(level);
            entries.Add(level, entry);
        }
        // skill_level / 10 first becomes 1 at skill 10.
        amount = skill_level / 10;
        if (amount > 0) {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(639));
            prop.AsArray.Add(LPCValueFactory.Create(amount));
            prop.AsArray.Add(LPCValueFactory.Create(20819));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(10));
            result.AsArray.Add(entry);
        }
        // Skill 0 offers level 10, and skill 30 gives 40, which is past the cap, so nothing is
        // added.
        level = 10 + skill_level / 10 * 10;
        if (level <= 30) {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(639));
            prop.AsArray.Add(LPCValueFactory.Create(1));
            prop.AsArray.Add(LPCValueFactory.Create(20819));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(level));
            levels.Add(level);
            entries.Add(level, entry);
        }
        // This is skipped when every competing tier was capped or had a zero gain.
        if (nextLevel != int.MaxValue) {
            levels.Add(nextLevel);
        }
        // For skill 7 the keys are 15 and 10 from the two fixed tiers plus 8 from nextLevel,
        // giving upcoming entries at 8, 10 and 15.
        levels.Sort();
        for (int i = 0; i < levels.Count; i++) {
            // Each key in levels was added to entries in the same block that chose it, so the
            // lookup always finds it.
            result.AsArray.Add(entries[levels[i]]);
        }
        return result;
    }

    /// <summary>
    /// Same scheme for a second skill, but each prop is a two-element array [id, amount]. The last
    /// two tiers also take their gains from tables rather than a fixed 1. skill_level values 0 to
    /// 30 keep every index in range. At skill 0 nothing is earned, and the upcoming entries are
    /// level 1 (+200), level 5 (+500) and level 10 (+400).
    /// </summary>
    private static object EX_SKILLS_PROP_SOUL_VISION(int skill_level) {
        int nextLevel = 0x7fffffff;
        List<int> levels = new List<int>();
        Dictionary<int, LPCValue> entries = new Dictionary<int, LPCValue>();
        LPCValue result = LPCValueFactory.CreateArray();
        LPCValue prop;
        LPCValue entry;
        int amount = new int[]{0,200,400,700,1000,1500,2000,0}[(skill_level + 4) / 5];
        if (amount > 0) {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2772));
            prop.AsArray.Add(LPCValueFactory.Create(amount));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(1));
            result.AsArray.Add(entry);
        }
        int level = 1 + (skill_level + 4) / 5 * 5;
        amount = new int[]{0,200,200,300,300,500,500,0}[(level + 4) / 5];
        if (level <= 26 && level < nextLevel && amount > 0) {
            nextLevel = level;
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2772));
            prop.AsArray.Add(LPCValueFactory.Create(amount));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(level));
            entries.Add(level, entry);
        }
        // Twenty-level buckets: (skill_level + 18) / 20 is 1 from skill 2 and 2 from skill 22.
        amount = new int[]{0,200,700,0}[(skill_level + 18) / 20];
        if (amount > 0) {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2978));
            prop.AsArray.Add(LPCValueFactory.Create(amount));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(2));
            result.AsArray.Add(entry);
        }
        level = 2 + (skill_level + 18) / 20 * 20;
        // For the levels this can produce (2, 22, 42), (level + 20) / 20 gives the same index as
        // (level + 18) / 20 would: 1, 2, 3.
        amount = new int[]{0,200,500,0}[(level + 20) / 20];
        if (level <= 22 && level < nextLevel && amount > 0) {
            nextLevel = level;
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2978));
            prop.AsArray.Add(LPCValueFactory.Create(amount));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(level));
            entries.Add(level, entry);
        }
        // Five-level buckets starting at skill 3, using the same totals as the first tier.
        amount = new int[]{0,200,400,700,1000,1500,2000,0}[(skill_level + 2) / 5];
        if (amount > 0) {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(25));
            prop.AsArray.Add(LPCValueFactory.Create(amount));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(3));
            result.AsArray.Add(entry);
        }
        level = 3 + (skill_level + 2) / 5 * 5;
        amount = new int[]{0,200,200,300,300,500,500,0}[(level + 2) / 5];
        if (level <= 28 && level < nextLevel && amount > 0) {
            nextLevel = level;
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(25));
            prop.AsArray.Add(LPCValueFactory.Create(amount));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(level));
            entries.Add(level, entry);
        }
        amount = new int[]{0,200,500,1000,0}[(skill_level + 6) / 10];
        if (amount > 0) {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(10));
            prop.AsArray.Add(LPCValueFactory.Create(amount));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(4));
            result.AsArray.Add(entry);
        }
        level = 4 + (skill_level + 6) / 10 * 10;
        amount = new int[]{0,200,300,500,0}[(level + 6) / 10];
        if (level <= 24 && level < nextLevel && amount > 0) {
            nextLevel = level;
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(10));
            prop.AsArray.Add(LPCValueFactory.Create(amount));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(level));
            entries.Add(level, entry);
        }
        // Starts at skill 7 and steps up at 27.
        amount = new int[]{0,200,700,0}[(skill_level + 13) / 20];
        if (amount > 0) {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2981));
            prop.AsArray.Add(LPCValueFactory.Create(amount));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(7));
            result.AsArray.Add(entry);
        }
        // Look-ahead levels are 7, 27 and 47, and only the first two fall within the cap.
        level = 7 + (skill_level + 13) / 20 * 20;
        amount = new int[]{0,200,500,0}[(level + 13) / 20];
        if (level <= 27 && level < nextLevel && amount > 0) {
            nextLevel = level;
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2981));
            prop.AsArray.Add(LPCValueFactory.Create(amount));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(level));
            entries.Add(level, entry);
        }
        // Starts at skill 9 and steps up at 19 and 29.
        amount = new int[]{0,200,500,1000,0}[(skill_level + 1) / 10];
        if (amount > 0) {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2768));
            prop.AsArray.Add(LPCValueFactory.Create(amount));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(9));
            result.AsArray.Add(entry);
        }
        level = 9 + (skill_level + 1) / 10 * 10;
        amount = new int[]{0,200,300,500,0}[(level + 1) / 10];
        if (level <= 29 && level < nextLevel && amount > 0) {
            nextLevel = level;
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2768));
            prop.AsArray.Add(LPCValueFactory.Create(amount));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(level));
            entries.Add(level, entry);
        }
        // A single-step tier: the only nonzero value appears from skill 12 to 31.
        amount = new int[]{0,300,0}[(skill_level + 8) / 20];
        if (amount > 0) {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2979));
            prop.AsArray.Add(LPCValueFactory.Create(amount));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(12));
            result.AsArray.Add(entry);
        }
        level = 12 + (skill_level + 8) / 20 * 20;
        amount = new int[]{0,300,0}[(level + 8) / 20];
        // With the cap equal to the base, this is offered only while skill is 0..11. From skill 12
        // the level is 32.
        if (level <= 12 && level < nextLevel && amount > 0) {
            nextLevel = level;
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2979));
            prop.AsArray.Add(LPCValueFactory.Create(amount));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(level));
            entries.Add(level, entry);
        }
        // Single step again, earned from skill 17.
        amount = new int[]{0,300,0}[(skill_level + 3) / 20];
        if (amount > 0) {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2980));
            prop.AsArray.Add(LPCValueFactory.Create(amount));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(17));
            result.AsArray.Add(entry);
        }
        level = 17 + (skill_level + 3) / 20 * 20;
        amount = new int[]{0,300,0}[(level + 3) / 20];
        // Offered only for skill 0..16, where the level is exactly 17.
        if (level <= 17 && level < nextLevel && amount > 0) {
            nextLevel = level;
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2980));
            prop.AsArray.Add(LPCValueFactory.Create(amount));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(level));
            entries.Add(level, entry);
        }
        amount = new int[]{0,500,1250,2500,0}[(skill_level + 5) / 10];
        if (amount > 0) {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(13));
            prop.AsArray.Add(LPCValueFactory.Create(amount));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(5));
            result.AsArray.Add(entry);
        }
        level = 5 + (skill_level + 5) / 10 * 10;
        // Gains here are the differences of the totals above (500, 750, 1250). Any level within
        // the cap 25 reads index 1..3, so no zero check is needed.
        amount = new int[]{0,500,750,1250,0}[(level + 5) / 10];
        if (level <= 25) {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(13));
            prop.AsArray.Add(LPCValueFactory.Create(amount));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(level));
            levels.Add(level);
            entries.Add(level, entry);
        }
        // Earned from skill 10, with totals 400, 1000 and 2000 at 10, 20 and 30.
        amount = new int[]{0,400,1000,2000,0}[skill_level / 10];
        if (amount > 0) {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(496));
            prop.AsArray.Add(LPCValueFactory.Create(amount));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(10));
            result.AsArray.Add(entry);
        }
        level = 10 + skill_level / 10 * 10;
        // Skill 0 gives level 10 with gain 400, and skill 30 gives 40, which the cap drops.
        amount = new int[]{0,400,600,1000,0}[level / 10];
        if (level <= 30) {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(496));
            prop.AsArray.Add(LPCValueFactory.Create(amount));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(level));
            levels.Add(level);
            entries.Add(level, entry);
        }
        // Without this check the int.MaxValue sentinel would be sorted in and then looked up as a
        // key that is never stored.
        if (nextLevel != int.MaxValue) {
            levels.Add(nextLevel);
        }
        // Only the upcoming entries are ordered. Earned entries keep their tier order ahead of
        // them.
        levels.Sort();
        for (int i = 0; i < levels.Count; i++) {
            result.AsArray.Add(entries[levels[i]]);
        }
        return result;
    }
}
