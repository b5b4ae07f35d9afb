/*
 * Builds an LPC array that describes, for one skill level, the bonuses two skills grant now and
 * the bonus steps still to come. Each method runs a series of blocks, one per bonus. Each block
 * looks up its current value in a tier table and appends a {prop, level} mapping to the result,
 * then works out the skill level where its next tier starts and what that tier adds. Most blocks
 * compete through the shared local max_prop_layer, so only the nearest upcoming step among them
 * survives. The final two blocks of each method always report their next tier. Upcoming entries
 * are collected in low_levels by level and appended after the current entries in ascending level
 * order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Logic.LPC;

public partial class ScriptM {
    //混沌理论描述
    private static object EX_SKILLS_PROP_CHAOS_HEART(int skill_level) {
        // Smallest next-tier level found so far among the competing blocks; int.MaxValue means
        // none has qualified yet. Blocks can only lower it, so after all blocks it holds the
        // single nearest upcoming level.
        int max_prop_layer = int.MaxValue;
        // Levels whose upcoming entries will be listed: the final two blocks add theirs directly,
        // and the winning max_prop_layer is added after all blocks.
        List<int> total_levels = new List<int>();
        // Upcoming entries keyed by the skill level where they apply. The levels the blocks can
        // produce never coincide (the first block gives 1, 6, …, 26, the second 2 and 22, the
        // third 3, 8, …, 28, and so on), so Add never meets a duplicate key. Entries beaten by a
        // later, lower level stay here but are never read.
        Dictionary<int, LPCValue> low_levels = new Dictionary<int, LPCValue>();
        // Current entries are appended here block by block as they are found, followed by the
        // sorted upcoming entries.
        LPCValue result = LPCValueFactory.CreateArray();
        {
            // Tier index is (skill_level + 4) / 5, so tier 1 starts at level 1 and each later tier
            // five levels on: skill_level 7 gives 11 / 5 = 2, value 400. Index 0 means the bonus
            // is not unlocked yet. With skill_level from 0 to 30, every table read in this method
            // stays in bounds.
            int prop_value = new int[]{0,200,400,700,1000,1500,2000,0}[(skill_level + 4) / 5];
            if (prop_value > 0)
            {
                // The prop array is [the block's fixed number, value], and the mapping pairs it
                // with the block's base level, the first skill level at which this bonus appears.
                LPCValue tmp = LPCValueFactory.CreateArray();
                tmp.AsArray.Add(LPCValueFactory.Create(2775));
                tmp.AsArray.Add(LPCValueFactory.Create(prop_value));
                LPCValue prop = LPCValueFactory.CreateMapping();
                prop.AsMapping.Add("prop", tmp);
                prop.AsMapping.Add("level", LPCValueFactory.Create(1));
                result.AsArray.Add(prop);
            }
            // Skill level where the next tier starts: base plus current tier times the step. At
            // skill_level 7 the tier is 2, so the next tier begins at 1 + 2 * 5 = 11.
            int prop_level = 1 + (skill_level + 4) / 5 * 5;
            // The second table holds the gain each tier adds over the one before (200, 200, 300,
            // 300, 500, 500 against totals 200, 400, 700, 1000, 1500, 2000). (prop_level + 4) / 5
            // equals the current tier plus one, so the entry shows what reaching prop_level adds.
            // At level 11 this reads index 3, a gain of 300.
            prop_value = new int[]{0,200,200,300,300,500,500,0}[(prop_level + 4) / 5];
            // 26 is where the last tier starts, so past it there is nothing left to preview. A
            // block records its next level only if that level is strictly lower than the best so
            // far, which is how the competing blocks settle on the one nearest upcoming bonus.
            if (prop_level <= 26 && prop_level < max_prop_layer && prop_value > 0)
            {
                // Lowering the shared minimum makes every later block with a higher or equal next
                // level skip itself.
                max_prop_layer = prop_level;
                LPCValue tmp = LPCValueFactory.CreateArray();
                tmp.AsArray.Add(LPCValueFactory.Create(2775));
                tmp.AsArray.Add(LPCValueFactory.Create(prop_value));
                LPCValue prop = LPCValueFactory.CreateMapping();
                prop.AsMapping.Add("prop", tmp);
                prop.AsMapping.Add("level", LPCValueFactory.Create(prop_level));
                low_levels.Add(prop_level, prop);
            }
        }
        {
            // Step of 20 with base 2, so tiers start at levels 2 and 22: skill_level 7 gives (7 +
            // 18) / 20 = 1 and a value of 200.
            int prop_value = new int[]{0,200,700,0}[(skill_level + 18) / 20];
            if (prop_value > 0)
            {
                LPCValue tmp = LPCValueFactory.CreateArray();
                tmp.AsArray.Add(LPCValueFactory.Create(2981));
                tmp.AsArray.Add(LPCValueFactory.Create(prop_value));
                LPCValue prop = LPCValueFactory.CreateMapping();
                prop.AsMapping.Add("prop", tmp);
                prop.AsMapping.Add("level", LPCValueFactory.Create(2));
                result.AsArray.Add(prop);
            }
            int prop_level = 2 + (skill_level + 18) / 20 * 20;
            // (prop_level + 20) / 20 again lands on the next tier's index; for prop_level 22 it is
            // 2, a gain of 500 over tier 1's 200.
            prop_value = new int[]{0,200,500,0}[(prop_level + 20) / 20];
            // At skill_level 7 this block's next level, 22, loses to the 11 found by the first
            // block, so no entry is kept.
            if (prop_level <= 22 && prop_level < max_prop_layer && prop_value > 0)
            {
                max_prop_layer = prop_level;
                LPCValue tmp = LPCValueFactory.CreateArray();
                tmp.AsArray.Add(LPCValueFactory.Create(2981));
                tmp.AsArray.Add(LPCValueFactory.Create(prop_value));
                LPCValue prop = LPCValueFactory.CreateMapping();
                prop.AsMapping.Add("prop", tmp);
                prop.AsMapping.Add("level", LPCValueFactory.Create(prop_level));
                low_levels.Add(prop_level, prop);
            }
        }
        {
            // Same five-level tiers as the first block, shifted to start at level 3: skill_level 7
            // gives (7 + 2) / 5 = 1.
            int prop_value = new int[]{0,200,400,700,1000,1500,2000,0}[(skill_level + 2) / 5];
            if (prop_value > 0)
            {
                LPCValue tmp = LPCValueFactory.CreateArray();
                tmp.AsArray.Add(LPCValueFactory.Create(26));
                tmp.AsArray.Add(LPCValueFactory.Create(prop_value));
                LPCValue prop = LPCValueFactory.CreateMapping();
                prop.AsMapping.Add("prop", tmp);
                prop.AsMapping.Add("level", LPCValueFactory.Create(3));
                result.AsArray.Add(prop);
            }
            int prop_level = 3 + (skill_level + 2) / 5 * 5;
            prop_value = new int[]{0,200,200,300,300,500,500,0}[(prop_level + 2) / 5];
            // At skill_level 7 this block's next level, 3 + 5 = 8, beats 11 and becomes the new
            // minimum.
            if (prop_level <= 28 && prop_level < max_prop_layer && prop_value > 0)
            {
                max_prop_layer = prop_level;
                LPCValue tmp = LPCValueFactory.CreateArray();
                tmp.AsArray.Add(LPCValueFactory.Create(26));
                tmp.AsArray.Add(LPCValueFactory.Create(prop_value));
                LPCValue prop = LPCValueFactory.CreateMapping();
                prop.AsMapping.Add("prop", tmp);
                prop.AsMapping.Add("level", LPCValueFactory.Create(prop_level));
                low_levels.Add(prop_level, prop);
            }
        }
        {
            // Ten-level tiers starting at level 4, so the value changes at 4, 14 and 24.
            int prop_value = new int[]{0,200,500,1000,0}[(skill_level + 6) / 10];
            if (prop_value > 0)
            {
                LPCValue tmp = LPCValueFactory.CreateArray();
                tmp.AsArray.Add(LPCValueFactory.Create(10));
                tmp.AsArray.Add(LPCValueFactory.Create(prop_value));
                LPCValue prop = LPCValueFactory.CreateMapping();
                prop.AsMapping.Add("prop", tmp);
                prop.AsMapping.Add("level", LPCValueFactory.Create(4));
                result.AsArray.Add(prop);
            }
            int prop_level = 4 + (skill_level + 6) / 10 * 10;
            prop_value = new int[]{0,200,300,500,0}[(prop_level + 6) / 10];
            if (prop_level <= 24 && prop_level < max_prop_layer && prop_value > 0)
            {
                max_prop_layer = prop_level;
                LPCValue tmp = LPCValueFactory.CreateArray();
                tmp.AsArray.Add(LPCValueFactory.Create(10));
                tmp.AsArray.Add(LPCValueFactory.Create(prop_value));
                LPCValue prop = LPCValueFactory.CreateMapping();
                prop.AsMapping.Add("prop", tmp);
                prop.AsMapping.Add("level", LPCValueFactory.Create(prop_level));
                low_levels.Add(prop_level, prop);
            }
        }
        {
            // Twenty-level tiers starting at level 7, so only levels 7 and 27 change the value.
            int prop_value = new int[]{0,200,700,0}[(skill_level + 13) / 20];
            if (prop_value > 0)
            {
                LPCValue tmp = LPCValueFactory.CreateArray();
                tmp.AsArray.Add(LPCValueFactory.Create(2980));
                tmp.AsArray.Add(LPCValueFactory.Create(prop_value));
                LPCValue prop = LPCValueFactory.CreateMapping();
                prop.AsMapping.Add("prop", tmp);
                prop.AsMapping.Add("level", LPCValueFactory.Create(7));
                result.AsArray.Add(prop);
            }
            int prop_level = 7 + (skill_level + 13) / 20 * 20;
            prop_value = new int[]{0,200,500,0}[(prop_level + 13) / 20];
            if (prop_level <= 27 && prop_level < max_prop_layer && prop_value > 0)
            {
                max_prop_layer = prop_level;
                LPCValue tmp = LPCValueFactory.CreateArray();
                tmp.AsArray.Add(LPCValueFactory.Create(2980));
                tmp.AsArray.Add(LPCValueFactory.Create(prop_value));
                LPCValue prop = LPCValueFactory.CreateMapping();
                prop.AsMapping.Add("prop", tmp);
                prop.AsMapping.Add("level", LPCValueFactory.Create(prop_level));
                low_levels.Add(prop_level, prop);
            }
        }
        {
            // Ten-level tiers starting at level 9 (9, 19, 29); below 9 the index is 0 and no
            // current entry is added.
            int prop_value = new int[]{0,200,500,1000,0}[(skill_level + 1) / 10];
            if (prop_value > 0)
            {
                LPCValue tmp = LPCValueFactory.CreateArray();
                tmp.AsArray.Add(LPCValueFactory.Create(2768));
                tmp.AsArray.Add(LPCValueFactory.Create(prop_value));
                LPCValue prop = LPCValueFactory.CreateMapping();
                prop.AsMapping.Add("prop", tmp);
                prop.AsMapping.Add("level", LPCValueFactory.Create(9));
                result.AsArray.Add(prop);
            }
            int prop_level = 9 + (skill_level + 1) / 10 * 10;
            prop_value = new int[]{0,200,300,500,0}[(prop_level + 1) / 10];
            if (prop_level <= 29 && prop_level < max_prop_layer && prop_value > 0)
            {
                max_prop_layer = prop_level;
                LPCValue tmp = LPCValueFactory.CreateArray();
                tmp.AsArray.Add(LPCValueFactory.Create(2768));
                tmp.AsArray.Add(LPCValueFactory.Create(prop_value));
                LPCValue prop = LPCValueFactory.CreateMapping();
                prop.AsMapping.Add("prop", tmp);
                prop.AsMapping.Add("level", LPCValueFactory.Create(prop_level));
                low_levels.Add(prop_level, prop);
            }
        }
        {
            // Single-tier bonus unlocked at level 12; within the supported range it stays at 300.
            int prop_value = new int[]{0,300,0}[(skill_level + 8) / 20];
            if (prop_value > 0)
            {
                LPCValue tmp = LPCValueFactory.CreateArray();
                tmp.AsArray.Add(LPCValueFactory.Create(2979));
                tmp.AsArray.Add(LPCValueFactory.Create(prop_value));
                LPCValue prop = LPCValueFactory.CreateMapping();
                prop.AsMapping.Add("prop", tmp);
                prop.AsMapping.Add("level", LPCValueFactory.Create(12));
                result.AsArray.Add(prop);
            }
            int prop_level = 12 + (skill_level + 8) / 20 * 20;
            prop_value = new int[]{0,300,0}[(prop_level + 8) / 20];
            // The cap of 12 means an upcoming entry is offered only while skill_level is below 12,
            // when the next level is the unlock itself.
            if (prop_level <= 12 && prop_level < max_prop_layer && prop_value > 0)
            {
                max_prop_layer = prop_level;
                LPCValue tmp = LPCValueFactory.CreateArray();
                tmp.AsArray.Add(LPCValueFactory.Create(2979));
                tmp.AsArray.Add(LPCValueFactory.Create(prop_value));
                LPCValue prop = LPCValueFactory.CreateMapping();
                prop.AsMapping.Add("prop", tmp);
                prop.AsMapping.Add("level", LPCValueFactory.Create(prop_level));
                low_levels.Add(prop_level, prop);
            }
        }
        {
            // Another single-tier bonus, unlocked at level 17 and previewed only before that.
            int prop_value = new int[]{0,300,0}[(skill_level + 3) / 20];
            if (prop_value > 0)
            {
                LPCValue tmp = LPCValueFactory.CreateArray();
                tmp.AsArray.Add(LPCValueFactory.Create(2978));
                tmp.AsArray.Add(LPCValueFactory.Create(prop_value));
                LPCValue prop = LPCValueFactory.CreateMapping();
                prop.AsMapping.Add("prop", tmp);
                prop.AsMapping.Add("level", LPCValueFactory.Create(17));
                result.AsArray.Add(prop);
            }
            int prop_level = 17 + (skill_level + 3) / 20 * 20;
            prop_value = new int[]{0,300,0}[(prop_level + 3) / 20];
            if (prop_level <= 17 && prop_level < max_prop_layer && prop_value > 0)
            {
                max_prop_layer = prop_level;
                LPCValue tmp = LPCValueFactory.CreateArray();
                tmp.AsArray.Add(LPCValueFactory.Create(2978));
                tmp.AsArray.Add(LPCValueFactory.Create(prop_value));
                LPCValue prop = LPCValueFactory.CreateMapping();
                prop.AsMapping.Add("prop", tmp);
                prop.AsMapping.Add("level", LPCValueFactory.Create(prop_level));
                low_levels.Add(prop_level, prop);
            }
        }
        {
            // This block and the next are not part of the nearest-level contest: their upcoming
            // entry is always listed while a next tier remains.
            int prop_value = new int[]{0,200,500,1000,0}[(skill_level + 5) / 10];
            if (prop_value > 0)
            {
                LPCValue tmp = LPCValueFactory.CreateArray();
                tmp.AsArray.Add(LPCValueFactory.Create(2996));
                tmp.AsArray.Add(LPCValueFactory.Create(prop_value));
                LPCValue prop = LPCValueFactory.CreateMapping();
                prop.AsMapping.Add("prop", tmp);
                prop.AsMapping.Add("level", LPCValueFactory.Create(5));
                result.AsArray.Add(prop);
            }
            int prop_level = 5 + (skill_level + 5) / 10 * 10;
            prop_value = new int[]{0,200,300,500,0}[(prop_level + 5) / 10];
            // Only the cap is checked, with no comparison to max_prop_layer and no zero test.
            // Within the cap the gain index is at most 3, so the value is never 0.
            if (prop_level <= 25)
            {
                LPCValue tmp = LPCValueFactory.CreateArray();
                tmp.AsArray.Add(LPCValueFactory.Create(2996));
                tmp.AsArray.Add(LPCValueFactory.Create(prop_value));
                LPCValue prop = LPCValueFactory.CreateMapping();
                prop.AsMapping.Add("prop", tmp);
                prop.AsMapping.Add("level", LPCValueFactory.Create(prop_level));
                {
                    // Listed directly, so the preview shows this bonus's next tier even when
                    // another block's next tier is nearer.
                    total_levels.Add(prop_level);
                    low_levels.Add(prop_level, prop);
                }
            }
        }
        {
            // Plain skill_level / 10 puts the tiers at 10, 20 and 30.
            int prop_value = new int[]{0,200,500,1000,0}[skill_level / 10];
            if (prop_value > 0)
            {
                LPCValue tmp = LPCValueFactory.CreateArray();
                tmp.AsArray.Add(LPCValueFactory.Create(520));
                tmp.AsArray.Add(LPCValueFactory.Create(prop_value));
                LPCValue prop = LPCValueFactory.CreateMapping();
                prop.AsMapping.Add("prop", tmp);
                prop.AsMapping.Add("level", LPCValueFactory.Create(10));
                result.AsArray.Add(prop);
            }
            int prop_level = 10 + skill_level / 10 * 10;
            prop_value = new int[]{0,200,300,500,0}[prop_level / 10];
            // At skill_level 30 the next level is 40, past the cap, so this preview drops out.
            if (prop_level <= 30)
            {
                LPCValue tmp = LPCValueFactory.CreateArray();
                tmp.AsArray.Add(LPCValueFactory.Create(520));
                tmp.AsArray.Add(LPCValueFactory.Create(prop_value));
                LPCValue prop = LPCValueFactory.CreateMapping();
                prop.AsMapping.Add("prop", tmp);
                prop.AsMapping.Add("level", LPCValueFactory.Create(prop_level));
                {
                    total_levels.Add(prop_level);
                    low_levels.Add(prop_level, prop);
                }
            }
        }
        // Skipped when no competing block qualified. At skill_level 30, for example, every next
        // level is past its cap, and looking up int.MaxValue in low_levels would throw
        // KeyNotFoundException.
        if (max_prop_layer != int.MaxValue)
        {
            total_levels.Add(max_prop_layer);
        }
        // Sorting gives ascending level order: at skill_level 7 the list 15, 10, 8 becomes 8, 10,
        // 15.
        total_levels.Sort();
        for(int i = 0; i < total_levels.Count; i++)
        {
            // Every listed level has a matching key. The final two blocks add the level and the
            // entry together, and max_prop_layer always equals a key added by the block that last
            // lowered it.
            result.AsArray.Add(low_levels[total_levels[i]]);
        }
        
        // At skill_level 7 the array holds current entries at levels 1, 2, 3, 4, 7 and 5 in block
        // order, then upcoming entries at 8 (+200), 10 (+200) and 15 (+300).
        return result;
    }
    
    //寒冰真诀描述
    private static object EX_SKILLS_PROP_COLD_BELIEF(int skill_level) {
        // Same structure as the method above, but each prop array carries a third element, one of
        // two fixed numbers, copied unchanged into both the current and the upcoming entry.
        int max_prop_layer = int.MaxValue;
        List<int> total_levels = new List<int>();
        Dictionary<int, LPCValue> low_levels = new Dictionary<int, LPCValue>();
        LPCValue result = LPCValueFactory.CreateArray();
        {
            // Tier index (skill_level + 4) / 5 as before; the value grows from 10 to 100 over six
            // tiers. Skill_level 0 to 30 keeps every table read in this method in bounds.
            int prop_value = new int[]{0,10,20,40,60,80,100,0}[(skill_level + 4) / 5];
            if (prop_value > 0)
            {
                LPCValue tmp = LPCValueFactory.CreateArray();
                tmp.AsArray.Add(LPCValueFactory.Create(4699));
                tmp.AsArray.Add(LPCValueFactory.Create(prop_value));
                tmp.AsArray.Add(LPCValueFactory.Create(20431));
                LPCValue prop = LPCValueFactory.CreateMapping();
                prop.AsMapping.Add("prop", tmp);
                prop.AsMapping.Add("level", LPCValueFactory.Create(1));
                result.AsArray.Add(prop);
            }
            int prop_level = 1 + (skill_level + 4) / 5 * 5;
            // Per-tier gains of 10, 10, 20, 20, 20, 20 match the steps between the totals above.
            // So skill_level 12 (tier 3, total 40) previews level 16 with a gain of 20.
            prop_value = new int[]{0,10,10,20,20,20,20,0}[(prop_level + 4) / 5];
            if (prop_level <= 26 && prop_level < max_prop_layer && prop_value > 0)
            {
                max_prop_layer = prop_level;
                LPCValue tmp = LPCValueFactory.CreateArray();
                tmp.AsArray.Add(LPCValueFactory.Create(4699));
                tmp.AsArray.Add(LPCValueFactory.Create(prop_value));
                tmp.AsArray.Add(LPCValueFactory.Create(20431));
                LPCValue prop = LPCValueFactory.CreateMapping();
                prop.AsMapping.Add("prop", tmp);
                prop.AsMapping.Add("level", LPCValueFactory.Create(prop_level));
                low_levels.Add(prop_level, prop);
            }
        }
        {
            // Five-level tiers shifted to start at level 2: skill_level 12 gives (12 + 3) / 5 = 3,
            // a total of 1700.
            int prop_value = new int[]{0,500,1000,1700,2400,3200,4000,0}[(skill_level + 3) / 5];
            if (prop_value > 0)
            {
                LPCValue tmp = LPCValueFactory.CreateArray();
                tmp.AsArray.Add(LPCValueFactory.Create(4704));
                tmp.AsArray.Add(LPCValueFactory.Create(prop_value));
                tmp.AsArray.Add(LPCValueFactory.Create(20432));
                LPCValue prop = LPCValueFactory.CreateMapping();
                prop.AsMapping.Add("prop", tmp);
                prop.AsMapping.Add("level", LPCValueFactory.Create(2));
                result.AsArray.Add(prop);
            }
            int prop_level = 2 + (skill_level + 3) / 5 * 5;
            prop_value = new int[]{0,500,500,700,700,800,800,0}[(prop_level + 3) / 5];
            // At skill_level 12 the next level, 2 + 15 = 17, loses to the 16 from the first block.
            if (prop_level <= 27 && prop_level < max_prop_layer && prop_value > 0)
            {
                max_prop_layer = prop_level;
                LPCValue tmp = LPCValueFactory.CreateArray();
                tmp.AsArray.Add(LPCValueFactory.Create(4704));
                tmp.AsArray.Add(LPCValueFactory.Create(prop_value));
                tmp.AsArray.Add(LPCValueFactory.Create(20432));
                LPCValue prop = LPCValueFactory.CreateMapping();
                prop.AsMapping.Add("prop", tmp);
                prop.AsMapping.Add("level", LPCValueFactory.Create(prop_level));
                low_levels.Add(prop_level, prop);
            }
        }
        {
            // Ten-level tiers starting at level 3 (3, 13, 23), with gains of 50, 70 and 80.
            int prop_value = new int[]{0,50,120,200,0}[(skill_level + 7) / 10];
            if (prop_value > 0)
            {
                LPCValue tmp = LPCValueFactory.CreateArray();
                tmp.AsArray.Add(LPCValueFactory.Create(4705));
                tmp.AsArray.Add(LPCValueFactory.Create(prop_value));
                tmp.AsArray.Add(LPCValueFactory.Create(20431));
                LPCValue prop = LPCValueFactory.CreateMapping();
                prop.AsMapping.Add("prop", tmp);
                prop.AsMapping.Add("level", LPCValueFactory.Create(3));
                result.AsArray.Add(prop);
            }
            int prop_level = 3 + (skill_level + 7) / 10 * 10;
            prop_value = new int[]{0,50,70,80,0}[(prop_level + 7) / 10];
            // At skill_level 12 this block's next level, 3 + 10 = 13, beats the 16 from the first
            // block and becomes the minimum.
            if (prop_level <= 23 && prop_level < max_prop_layer && prop_value > 0)
            {
                max_prop_layer = prop_level;
                LPCValue tmp = LPCValueFactory.CreateArray();
                tmp.AsArray.Add(LPCValueFactory.Create(4705));
                tmp.AsArray.Add(LPCValueFactory.Create(prop_value));
                tmp.AsArray.Add(LPCValueFactory.Create(20431));
                LPCValue prop = LPCValueFactory.CreateMapping();
                prop.AsMapping.Add("prop", tmp);
                prop.AsMapping.Add("level", LPCValueFactory.Create(prop_level));
                low_levels.Add(prop_level, prop);
            }
        }
        {
            // Five-level tiers starting at level 4; (skill_level + 1) / 5 makes 4, 9, 14, … the
            // tier starts.
            int prop_value = new int[]{0,500,1000,1700,2400,3200,4000,0}[(skill_level + 1) / 5];
            if (prop_value > 0)
            {
                LPCValue tmp = LPCValueFactory.CreateArray();
                tmp.AsArray.Add(LPCValueFactory.Create(4706));
                tmp.AsArray.Add(LPCValueFactory.Create(prop_value));
                tmp.AsArray.Add(LPCValueFactory.Create(20432));
                LPCValue prop = LPCValueFactory.CreateMapping();
                prop.AsMapping.Add("prop", tmp);
                prop.AsMapping.Add("level", LPCValueFactory.Create(4));
                result.AsArray.Add(prop);
            }
            int prop_level = 4 + (skill_level + 1) / 5 * 5;
            prop_value = new int[]{0,500,500,700,700,800,800,0}[(prop_level + 1) / 5];
            if (prop_level <= 29 && prop_level < max_prop_layer && prop_value > 0)
            {
                max_prop_layer = prop_level;
                LPCValue tmp = LPCValueFactory.CreateArray();
                tmp.AsArray.Add(LPCValueFactory.Create(4706));
                tmp.AsArray.Add(LPCValueFactory.Create(prop_value));
                tmp.AsArray.Add(LPCValueFactory.Create(20432));
                LPCValue prop = LPCValueFactory.CreateMapping();
                prop.AsMapping.Add("prop", tmp);
                prop.AsMapping.Add("level", LPCValueFactory.Create(prop_level));
                low_levels.Add(prop_level, prop);
            }
        }
        {
            // Ten-level tiers starting at level 8 (8, 18, 28), with gains of 500, 700 and 800.
            int prop_value = new int[]{0,500,1200,2000,0}[(skill_level + 2) / 10];
            if (prop_value > 0)
            {
                LPCValue tmp = LPCValueFactory.CreateArray();
                tmp.AsArray.Add(LPCValueFactory.Create(4707));
                tmp.AsArray.Add(LPCValueFactory.Create(prop_value));
                tmp.AsArray.Add(LPCValueFactory.Create(20431));
                LPCValue prop = LPCValueFactory.CreateMapping();
                prop.AsMapping.Add("prop", tmp);
                prop.AsMapping.Add("level", LPCValueFactory.Create(8));
                result.AsArray.Add(prop);
            }
            int prop_level = 8 + (skill_level + 2) / 10 * 10;
            prop_value = new int[]{0,500,700,800,0}[(prop_level + 2) / 10];
            if (prop_level <= 28 && prop_level < max_prop_layer && prop_value > 0)
            {
                max_prop_layer = prop_level;
                LPCValue tmp = LPCValueFactory.CreateArray();
                tmp.AsArray.Add(LPCValueFactory.Create(4707));
                tmp.AsArray.Add(LPCValueFactory.Create(prop_value));
                tmp.AsArray.Add(LPCValueFactory.Create(20431));
                LPCValue prop = LPCValueFactory.CreateMapping();
                prop.AsMapping.Add("prop", tmp);
                prop.AsMapping.Add("level", LPCValueFactory.Create(prop_level));
                low_levels.Add(prop_level, prop);
            }
        }
        {
            // No table here: the value is the tier count itself, one per ten levels starting at 5,
            // so skill_level 12 gives (12 + 5) / 10 = 1.
            int prop_value = (skill_level + 5) / 10;
            if (prop_value > 0)
            {
                LPCValue tmp = LPCValueFactory.CreateArray();
                tmp.AsArray.Add(LPCValueFactory.Create(639));
                tmp.AsArray.Add(LPCValueFactory.Create(prop_value));
                tmp.AsArray.Add(LPCValueFactory.Create(20431));
                LPCValue prop = LPCValueFactory.CreateMapping();
                prop.AsMapping.Add("prop", tmp);
                prop.AsMapping.Add("level", LPCValueFactory.Create(5));
                result.AsArray.Add(prop);
            }
            int prop_level = 5 + (skill_level + 5) / 10 * 10;
            // Every tier adds exactly 1, so the upcoming entry uses a fixed 1 instead of a gain
            // table. Like the next block, it is always listed while the next level is within 25.
            if (prop_level <= 25)
            {
                LPCValue tmp = LPCValueFactory.CreateArray();
                tmp.AsArray.Add(LPCValueFactory.Create(639));
                tmp.AsArray.Add(LPCValueFactory.Create(1));
                tmp.AsArray.Add(LPCValueFactory.Create(20431));
                LPCValue prop = LPCValueFactory.CreateMapping();
                prop.AsMapping.Add("prop", tmp);
                prop.AsMapping.Add("level", LPCValueFactory.Create(prop_level));
                {
                    total_levels.Add(prop_level);
                    low_levels.Add(prop_level, prop);
                }
            }
        }
        {
            // Same counting as the previous block, with tiers at 10, 20 and 30 and the other third
            // element.
            int prop_value = skill_level / 10;
            if (prop_value > 0)
            {
                LPCValue tmp = LPCValueFactory.CreateArray();
                tmp.AsArray.Add(LPCValueFactory.Create(639));
                tmp.AsArray.Add(LPCValueFactory.Create(prop_value));
                tmp.AsArray.Add(LPCValueFactory.Create(20432));
                LPCValue prop = LPCValueFactory.CreateMapping();
                prop.AsMapping.Add("prop", tmp);
                prop.AsMapping.Add("level", LPCValueFactory.Create(10));
                result.AsArray.Add(prop);
            }
            int prop_level = 10 + skill_level / 10 * 10;
            // At skill_level 30 the next level is 40, past the cap, so this bonus contributes only
            // its current entry.
            if (prop_level <= 30)
            {
                LPCValue tmp = LPCValueFactory.CreateArray();
                tmp.AsArray.Add(LPCValueFactory.Create(639));
                tmp.AsArray.Add(LPCValueFactory.Create(1));
                tmp.AsArray.Add(LPCValueFactory.Create(20432));
                LPCValue prop = LPCValueFactory.CreateMapping();
                prop.AsMapping.Add("prop", tmp);
                prop.AsMapping.Add("level", LPCValueFactory.Create(prop_level));
                {
                    total_levels.Add(prop_level);
                    low_levels.Add(prop_level, prop);
                }
            }
        }
        // Guards the lookup below for when no competing block has a next level within its cap.
        if (max_prop_layer != int.MaxValue)
        {
            total_levels.Add(max_prop_layer);
        }
        // Ascending order again: at skill_level 12 the list 15, 20, 13 becomes 13, 15, 20.
        total_levels.Sort();
        for(int i = 0; i < total_levels.Count; i++)
        {
            result.AsArray.Add(low_levels[total_levels[i]]);
        }
        
        // At skill_level 12 the upcoming entries are level 13 (+70 from the third block), 15 (+1)
        // and 20 (+1).
        return result;
    }
}
