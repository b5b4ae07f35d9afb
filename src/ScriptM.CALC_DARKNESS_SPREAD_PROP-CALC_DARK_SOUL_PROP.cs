/*
 * Builds, for a given skill_level, a list of per-level property entries for four skills. Each list
 * is returned as an LPC array of mappings, and each mapping has an integer "level" key and a
 * "prop" array. A value row holds a leading integer plus an amount that grows linearly with
 * skill_level above the row's start level, or the string "?" while skill_level has not reached
 * that level. A tier row holds five fixed integers whose last element counts up 1, 2, 3 and so on.
 * Tier rows pass through the local propMapping, which decides whether each is appended before the
 * next value row, after it, or not at all, so the length and order of the result depend on
 * skill_level. No method reads or writes shared state, so the four can be called in any order.
 */
using Logic.LPC;

public partial class ScriptM
{
    /// <summary>
    /// Returns value rows at levels 1, 6, 11, 16, 21 and 26, and tier rows at levels 10, 15, 20, 25
    /// and 30. The tier row for level L is kept only while skill_level is below L+5, except the
    /// level-30 row, which is always kept. When skill_level is above L, that tier row lands after
    /// the level L+1 value row instead of before it. Traced: skill_level 12 gives levels 1, 6, 11,
    /// 10, 15, 16, 20, 21, 25, 26, 30, and skill_level 22 gives 1, 6, 11, 16, 21, 20, 25, 26, 30.
    /// </summary>
    private static object CALC_DARKNESS_SPREAD_PROP(int skill_level)
    {
        // Holds at most one tier row that has been built but not yet appended. A later check
        // either appends it and resets this to null, or the next tier row overwrites it, which
        // leaves the held row out of the result.
        LPCValue propMapping = null;
        
        // props is the value the method returns; propsArr is its array view, and every append goes
        // through it, so entries keep insertion order.
        LPCValue props = LPCValueFactory.CreateArray();
        LPCArray propsArr = props.AsArray;
        
        // Each entry is a new mapping wrapping a new prop array. Both locals are reassigned to new
        // objects before every entry because the previous ones are already held by propsArr or
        // propMapping, and adding to them again would change an entry already placed.
        LPCValue propRow = LPCValueFactory.CreateArray();
        LPCValue propMapRow = LPCValueFactory.CreateMapping();
        propRow.AsArray.Add(LPCValueFactory.Create(2775));
        // Level-1 value row: the amount is skill_level*40, so skill_level 12 gives [2775, 480]. A
        // skill_level of zero or below takes the else branch.
        if (skill_level > 0)
        {
            propRow.AsArray.Add(LPCValueFactory.Create(skill_level*40));
        }
        else
        {
            // The placeholder is a string, so the second prop element is an int or a string in the
            // same position, depending on skill_level.
            propRow.AsArray.Add(LPCValueFactory.Create("?"));
        }
        // The level key holds the row's start level, not skill_level, and is set the same way
        // whether the amount or "?" was stored.
        propMapRow.AsMapping.Add("level", LPCValueFactory.Create(1));
        propMapRow.AsMapping.Add("prop", propRow);
        propsArr.Add(propMapRow);
        
        propRow = LPCValueFactory.CreateArray();
        propMapRow = LPCValueFactory.CreateMapping();
        propRow.AsArray.Add(LPCValueFactory.Create(2795));
        // Counts only the levels above 5: skill_level 12 gives (12-5)*20 = 140, and skill_level 5
        // or lower gives "?".
        if (skill_level > 5)
        {
            propRow.AsArray.Add(LPCValueFactory.Create((skill_level-5)*20));
        }
        else
        {
            propRow.AsArray.Add(LPCValueFactory.Create("?"));
        }
        propMapRow.AsMapping.Add("level", LPCValueFactory.Create(6));
        propMapRow.AsMapping.Add("prop", propRow);
        propsArr.Add(propMapRow);
        
        // Tier row for level 10, made of five constant integers with 1 as the last element. The
        // later tier rows in this method differ only in that last element, 2 through 5.
        propRow = LPCValueFactory.CreateArray();
        propMapRow = LPCValueFactory.CreateMapping();
        propRow.AsArray.Add(LPCValueFactory.Create(4693));
        propRow.AsArray.Add(LPCValueFactory.Create(200));
        propRow.AsArray.Add(LPCValueFactory.Create(22148));
        propRow.AsArray.Add(LPCValueFactory.Create(1));
        propRow.AsArray.Add(LPCValueFactory.Create(1));
        propMapRow.AsMapping.Add("level", LPCValueFactory.Create(10));
        propMapRow.AsMapping.Add("prop", propRow);
        // Not appended yet; where this row goes depends on the check below and on the check after
        // the level-11 row.
        propMapping = propMapRow;
        
        // At skill_level 10 or lower the row is appended here, directly after the level-6 row, so
        // levels stay in order. Otherwise it stays held so it can follow the level-11 row.
        if (skill_level < 11 && propMapping != null)
        {
            propsArr.Add(propMapping);
            propMapping = null;
        }
        propRow = LPCValueFactory.CreateArray();
        propMapRow = LPCValueFactory.CreateMapping();
        
        propRow.AsArray.Add(LPCValueFactory.Create(520));
        // Level-11 value row: skill_level 12 gives (12-10)*20 = 40.
        if (skill_level > 10)
        {
            propRow.AsArray.Add(LPCValueFactory.Create((skill_level-10)*20));
        }
        else
        {
            propRow.AsArray.Add(LPCValueFactory.Create("?"));
        }
        propMapRow.AsMapping.Add("level", LPCValueFactory.Create(11));
        propMapRow.AsMapping.Add("prop", propRow);
        propsArr.Add(propMapRow);
        
        // skill_level 11 to 14 appends the held level-10 row after the level-11 row, so the levels
        // read 11 then 10. At 15 or above the row is still held and is overwritten by the next
        // tier row.
        if (skill_level < 15 && propMapping != null)
        {
            propsArr.Add(propMapping);
            propMapping = null;
        }
        
        propRow = LPCValueFactory.CreateArray();
        propMapRow = LPCValueFactory.CreateMapping();
        propRow.AsArray.Add(LPCValueFactory.Create(4693));
        propRow.AsArray.Add(LPCValueFactory.Create(200));
        propRow.AsArray.Add(LPCValueFactory.Create(22148));
        propRow.AsArray.Add(LPCValueFactory.Create(1));
        propRow.AsArray.Add(LPCValueFactory.Create(2));
        propMapRow.AsMapping.Add("level", LPCValueFactory.Create(15));
        propMapRow.AsMapping.Add("prop", propRow);
        // Assigning here discards any level-10 row still held, which happens only at skill_level
        // 15 or above. At skill_level 17 the level-10 row is left out, and this level-15 row is
        // held and later appended after the level-16 row.
        propMapping = propMapRow;
        // skill_level 15 or lower appends the level-15 row before the level-16 row.
        if (skill_level < 16 && propMapping != null)
        {
            propsArr.Add(propMapping);
            propMapping = null;
        }
        
        propRow = LPCValueFactory.CreateArray();
        propMapRow = LPCValueFactory.CreateMapping();
        
        propRow.AsArray.Add(LPCValueFactory.Create(13));
        if (skill_level > 15)
        {
            // (skill_level-15)*30, so skill_level 17 gives 60 and 15 or lower gives "?".
            propRow.AsArray.Add(LPCValueFactory.Create((skill_level-15)*30));
        }
        else
        {
            propRow.AsArray.Add(LPCValueFactory.Create("?"));
        }
        propMapRow.AsMapping.Add("level", LPCValueFactory.Create(16));
        propMapRow.AsMapping.Add("prop", propRow);
        propsArr.Add(propMapRow);
        
        // skill_level 16 to 19 appends the held level-15 row after the level-16 row. From 20 up it
        // is overwritten next.
        if (skill_level < 20 && propMapping != null)
        {
            propsArr.Add(propMapping);
            propMapping = null;
        }
        
        propRow = LPCValueFactory.CreateArray();
        propMapRow = LPCValueFactory.CreateMapping();
        propRow.AsArray.Add(LPCValueFactory.Create(4693));
        propRow.AsArray.Add(LPCValueFactory.Create(200));
        propRow.AsArray.Add(LPCValueFactory.Create(22148));
        propRow.AsArray.Add(LPCValueFactory.Create(1));
        propRow.AsArray.Add(LPCValueFactory.Create(3));
        propMapRow.AsMapping.Add("level", LPCValueFactory.Create(20));
        propMapRow.AsMapping.Add("prop", propRow);
        // Overwrites a still-held level-15 row, which happens only at skill_level 20 or above.
        propMapping = propMapRow;
        
        // skill_level 20 or lower places the level-20 row ahead of the level-21 row.
        if (skill_level < 21 && propMapping != null)
        {
            propsArr.Add(propMapping);
            propMapping = null;
        }
        
        propRow = LPCValueFactory.CreateArray();
        propMapRow = LPCValueFactory.CreateMapping();
        propRow.AsArray.Add(LPCValueFactory.Create(2775));
        if (skill_level > 20)
        {
            // (skill_level-20)*40, so skill_level 22 gives 80.
            propRow.AsArray.Add(LPCValueFactory.Create((skill_level-20)*40));
        }
        else
        {
            propRow.AsArray.Add(LPCValueFactory.Create("?"));
        }
        propMapRow.AsMapping.Add("level", LPCValueFactory.Create(21));
        propMapRow.AsMapping.Add("prop", propRow);
        propsArr.Add(propMapRow);
        
        // skill_level 21 to 24 places the level-20 row after the level-21 row. From 25 up it is
        // overwritten by the level-25 row.
        if (skill_level < 25 && propMapping != null)
        {
            propsArr.Add(propMapping);
            propMapping = null;
        }
        
        propRow = LPCValueFactory.CreateArray();
        propMapRow = LPCValueFactory.CreateMapping();
        propRow.AsArray.Add(LPCValueFactory.Create(4693));
        propRow.AsArray.Add(LPCValueFactory.Create(200));
        propRow.AsArray.Add(LPCValueFactory.Create(22148));
        propRow.AsArray.Add(LPCValueFactory.Create(1));
        propRow.AsArray.Add(LPCValueFactory.Create(4));
        propMapRow.AsMapping.Add("level", LPCValueFactory.Create(25));
        propMapRow.AsMapping.Add("prop", propRow);
        propMapping = propMapRow;
        
        // skill_level 25 or lower places the level-25 row ahead of the level-26 row.
        if (skill_level < 26 && propMapping != null)
        {
            propsArr.Add(propMapping);
            propMapping = null;
        }
        
        propRow = LPCValueFactory.CreateArray();
        propMapRow = LPCValueFactory.CreateMapping();
        propRow.AsArray.Add(LPCValueFactory.Create(2996));
        if (skill_level > 25)
        {
            // (skill_level-25)*60, so skill_level 28 gives 180.
            propRow.AsArray.Add(LPCValueFactory.Create((skill_level-25)*60));
        }
        else
        {
            propRow.AsArray.Add(LPCValueFactory.Create("?"));
        }
        propMapRow.AsMapping.Add("level", LPCValueFactory.Create(26));
        propMapRow.AsMapping.Add("prop", propRow);
        propsArr.Add(propMapRow);
        
        // Last check of propMapping: skill_level 26 to 29 appends the level-25 row after the
        // level-26 row. From 30 up, the level-25 row is still held when the method returns and
        // never reaches props.
        if (skill_level < 30 && propMapping != null)
        {
            propsArr.Add(propMapping);
            propMapping = null;
        }
        
        propRow = LPCValueFactory.CreateArray();
        propMapRow = LPCValueFactory.CreateMapping();
        propRow.AsArray.Add(LPCValueFactory.Create(4693));
        propRow.AsArray.Add(LPCValueFactory.Create(200));
        propRow.AsArray.Add(LPCValueFactory.Create(22148));
        propRow.AsArray.Add(LPCValueFactory.Create(1));
        propRow.AsArray.Add(LPCValueFactory.Create(5));
        propMapRow.AsMapping.Add("level", LPCValueFactory.Create(30));
        propMapRow.AsMapping.Add("prop", propRow);
        // The final tier row bypasses propMapping and is appended for every skill_level, so it is
        // always the last entry.
        propsArr.Add(propMapRow);
        
        // The array always holds the six value rows plus one to five tier rows, so it has 7 to 11
        // entries.
        return props;
    }
    
    /// <summary>
    /// Uses the same levels and the same tier-row placement as CALC_DARKNESS_SPREAD_PROP, with
    /// different leading integers, different multipliers and a different third element in every
    /// tier row. The amounts are skill_level*40 at level 1, (skill_level-5)*30 at 6,
    /// (skill_level-10)*20 at 11, (skill_level-15)*30 at 16, (skill_level-20)*30 at 21 and
    /// (skill_level-25)*40 at 26.
    /// </summary>
    private static object CALC_DARK_ANGEL_PROP(int skill_level)
    {
        LPCValue propMapping = null;
        
        LPCValue props = LPCValueFactory.CreateArray();
        LPCArray propsArr = props.AsArray;
        
        LPCValue propRow = LPCValueFactory.CreateArray();
        LPCValue propMapRow = LPCValueFactory.CreateMapping();
        propRow.AsArray.Add(LPCValueFactory.Create(2775));
        // skill_level 3 gives 120; zero or below gives "?".
        if (skill_level > 0)
        {
            propRow.AsArray.Add(LPCValueFactory.Create(skill_level*40));
        }
        else
        {
            propRow.AsArray.Add(LPCValueFactory.Create("?"));
        }
        propMapRow.AsMapping.Add("level", LPCValueFactory.Create(1));
        propMapRow.AsMapping.Add("prop", propRow);
        propsArr.Add(propMapRow);
        
        propRow = LPCValueFactory.CreateArray();
        propMapRow = LPCValueFactory.CreateMapping();
        propRow.AsArray.Add(LPCValueFactory.Create(495));
        if (skill_level > 5)
        {
            // skill_level 8 gives (8-5)*30 = 90.
            propRow.AsArray.Add(LPCValueFactory.Create((skill_level-5)*30));
        }
        else
        {
            propRow.AsArray.Add(LPCValueFactory.Create("?"));
        }
        propMapRow.AsMapping.Add("level", LPCValueFactory.Create(6));
        propMapRow.AsMapping.Add("prop", propRow);
        propsArr.Add(propMapRow);
        
        propRow = LPCValueFactory.CreateArray();
        propMapRow = LPCValueFactory.CreateMapping();
        propRow.AsArray.Add(LPCValueFactory.Create(4693));
        propRow.AsArray.Add(LPCValueFactory.Create(200));
        propRow.AsArray.Add(LPCValueFactory.Create(22192));
        propRow.AsArray.Add(LPCValueFactory.Create(1));
        propRow.AsArray.Add(LPCValueFactory.Create(1));
        propMapRow.AsMapping.Add("level", LPCValueFactory.Create(10));
        propMapRow.AsMapping.Add("prop", propRow);
        // Held rather than appended; the check below and the one after the level-11 row place it.
        propMapping = propMapRow;
        // Kept before the level-11 row only at skill_level 10 or lower.
        if (skill_level < 11 && propMapping != null)
        {
            propsArr.Add(propMapping);
            propMapping = null;
        }
        propRow = LPCValueFactory.CreateArray();
        propMapRow = LPCValueFactory.CreateMapping();
        propRow.AsArray.Add(LPCValueFactory.Create(2795));
        if (skill_level > 10)
        {
            propRow.AsArray.Add(LPCValueFactory.Create((skill_level-10)*20));
        }
        else
        {
            propRow.AsArray.Add(LPCValueFactory.Create("?"));
        }
        propMapRow.AsMapping.Add("level", LPCValueFactory.Create(11));
        propMapRow.AsMapping.Add("prop", propRow);
        propsArr.Add(propMapRow);
        // skill_level 11 to 14 appends the level-10 row after the level-11 row. At 15 or above the
        // next assignment to propMapping drops it.
        if (skill_level < 15 && propMapping != null)
        {
            propsArr.Add(propMapping);
            propMapping = null;
        }
        
        
        propRow = LPCValueFactory.CreateArray();
        propMapRow = LPCValueFactory.CreateMapping();
        propRow.AsArray.Add(LPCValueFactory.Create(4693));
        propRow.AsArray.Add(LPCValueFactory.Create(200));
        propRow.AsArray.Add(LPCValueFactory.Create(22192));
        propRow.AsArray.Add(LPCValueFactory.Create(1));
        propRow.AsArray.Add(LPCValueFactory.Create(2));
        propMapRow.AsMapping.Add("level", LPCValueFactory.Create(15));
        propMapRow.AsMapping.Add("prop", propRow);
        // Replaces any held level-10 row, so that row is absent for skill_level 15 or above.
        propMapping = propMapRow;
        if (skill_level < 16 && propMapping != null)
        {
            propsArr.Add(propMapping);
            propMapping = null;
        }
        
        
        
        propRow = LPCValueFactory.CreateArray();
        propMapRow = LPCValueFactory.CreateMapping();
        propRow.AsArray.Add(LPCValueFactory.Create(13));
        if (skill_level > 15)
        {
            // (skill_level-15)*30, so skill_level 18 gives 90.
            propRow.AsArray.Add(LPCValueFactory.Create((skill_level-15)*30));
        }
        else
        {
            propRow.AsArray.Add(LPCValueFactory.Create("?"));
        }
        propMapRow.AsMapping.Add("level", LPCValueFactory.Create(16));
        propMapRow.AsMapping.Add("prop", propRow);
        propsArr.Add(propMapRow);
        // skill_level 16 to 19 places the level-15 row after the level-16 row.
        if (skill_level < 20 && propMapping != null)
        {
            propsArr.Add(propMapping);
            propMapping = null;
        }
        
        propRow = LPCValueFactory.CreateArray();
        propMapRow = LPCValueFactory.CreateMapping();
        propRow.AsArray.Add(LPCValueFactory.Create(4693));
        propRow.AsArray.Add(LPCValueFactory.Create(200));
        propRow.AsArray.Add(LPCValueFactory.Create(22192));
        propRow.AsArray.Add(LPCValueFactory.Create(1));
        propRow.AsArray.Add(LPCValueFactory.Create(3));
        propMapRow.AsMapping.Add("level", LPCValueFactory.Create(20));
        propMapRow.AsMapping.Add("prop", propRow);
        // From skill_level 20 up, any level-15 row still held is lost here.
        propMapping = propMapRow;
        if (skill_level < 21 && propMapping != null)
        {
            propsArr.Add(propMapping);
            propMapping = null;
        }
        
        propRow = LPCValueFactory.CreateArray();
        propMapRow = LPCValueFactory.CreateMapping();
        propRow.AsArray.Add(LPCValueFactory.Create(2865));
        if (skill_level > 20)
        {
            // (skill_level-20)*30, so skill_level 23 gives 90.
            propRow.AsArray.Add(LPCValueFactory.Create((skill_level-20)*30));
        }
        else
        {
            propRow.AsArray.Add(LPCValueFactory.Create("?"));
        }
        propMapRow.AsMapping.Add("level", LPCValueFactory.Create(21));
        propMapRow.AsMapping.Add("prop", propRow);
        propsArr.Add(propMapRow);
        // skill_level 21 to 24 places the level-20 row after the level-21 row.
        if (skill_level < 25 && propMapping != null)
        {
            propsArr.Add(propMapping);
            propMapping = null;
        }
        
        propRow = LPCValueFactory.CreateArray();
        propMapRow = LPCValueFactory.CreateMapping();
        propRow.AsArray.Add(LPCValueFactory.Create(4693));
        propRow.AsArray.Add(LPCValueFactory.Create(200));
        propRow.AsArray.Add(LPCValueFactory.Create(22192));
        propRow.AsArray.Add(LPCValueFactory.Create(1));
        propRow.AsArray.Add(LPCValueFactory.Create(4));
        propMapRow.AsMapping.Add("level", LPCValueFactory.Create(25));
        propMapRow.AsMapping.Add("prop", propRow);
        propMapping = propMapRow;
        // skill_level 25 or lower keeps the level-25 row before the level-26 row.
        if (skill_level < 26 && propMapping != null)
        {
            propsArr.Add(propMapping);
            propMapping = null;
        }
        propRow = LPCValueFactory.CreateArray();
        propMapRow = LPCValueFactory.CreateMapping();
        propRow.AsArray.Add(LPCValueFactory.Create(2996));
        if (skill_level > 25)
        {
            // (skill_level-25)*40, so skill_level 27 gives 80.
            propRow.AsArray.Add(LPCValueFactory.Create((skill_level-25)*40));
        }
        else
        {
            propRow.AsArray.Add(LPCValueFactory.Create("?"));
        }
        propMapRow.AsMapping.Add("level", LPCValueFactory.Create(26));
        propMapRow.AsMapping.Add("prop", propRow);
        propsArr.Add(propMapRow);
        // Final placement check: from skill_level 30 up, the held level-25 row is never appended.
        if (skill_level < 30 && propMapping != null)
        {
            propsArr.Add(propMapping);
            propMapping = null;
        }
        propRow = LPCValueFactory.CreateArray();
        propMapRow = LPCValueFactory.CreateMapping();
        propRow.AsArray.Add(LPCValueFactory.Create(4693));
        propRow.AsArray.Add(LPCValueFactory.Create(200));
        propRow.AsArray.Add(LPCValueFactory.Create(22192));
        propRow.AsArray.Add(LPCValueFactory.Create(1));
        propRow.AsArray.Add(LPCValueFactory.Create(5));
        propMapRow.AsMapping.Add("level", LPCValueFactory.Create(30));
        propMapRow.AsMapping.Add("prop", propRow);
        // Appended for every skill_level without passing through propMapping, so it is always
        // last.
        propsArr.Add(propMapRow);
        
        return props;
    }
    
    
    
    /// <summary>
    /// Extends the same scheme to level 40, with value rows at 1, 6, 11, 16, 21, 26, 31 and 36 and
    /// tier rows every 5 levels from 10 to 40, whose last element runs 1 to 7. Here the level-30
    /// tier row is placed through propMapping, and only the level-40 row is appended
    /// unconditionally. Traced: skill_level 33 gives levels 1, 6, 11, 16, 21, 26, 31, 30, 35, 36,
    /// 40.
    /// </summary>
    private static object CALC_DARK_MOON_GODDESS_PROP(int skill_level)
    {
        LPCValue propMapping = null;
        
        LPCValue props = LPCValueFactory.CreateArray();
        LPCArray propsArr = props.AsArray;

        
        LPCValue propRow = LPCValueFactory.CreateArray();
        LPCValue propMapRow = LPCValueFactory.CreateMapping();
        propRow.AsArray.Add(LPCValueFactory.Create(3));
        if (skill_level > 0)
        {
            // The largest multiplier in this method: skill_level 12 gives 960.
            propRow.AsArray.Add(LPCValueFactory.Create(skill_level*80));
        }
        else
        {
            propRow.AsArray.Add(LPCValueFactory.Create("?"));
        }
        propMapRow.AsMapping.Add("level", LPCValueFactory.Create(1));
        propMapRow.AsMapping.Add("prop", propRow);
        propsArr.Add(propMapRow);
       
        propRow = LPCValueFactory.CreateArray();
        propMapRow = LPCValueFactory.CreateMapping();
        propRow.AsArray.Add(LPCValueFactory.Create(2768));
        if (skill_level > 5)
        {
            // skill_level 9 gives (9-5)*40 = 160.
            propRow.AsArray.Add(LPCValueFactory.Create((skill_level-5)*40));
        }
        else
        {
            propRow.AsArray.Add(LPCValueFactory.Create("?"));
        }
        propMapRow.AsMapping.Add("level", LPCValueFactory.Create(6));
        propMapRow.AsMapping.Add("prop", propRow);
        propsArr.Add(propMapRow);
       
        propRow = LPCValueFactory.CreateArray();
        propMapRow = LPCValueFactory.CreateMapping();
        propRow.AsArray.Add(LPCValueFactory.Create(4693));
        propRow.AsArray.Add(LPCValueFactory.Create(200));
        propRow.AsArray.Add(LPCValueFactory.Create(22164));
        propRow.AsArray.Add(LPCValueFactory.Create(1));
        propRow.AsArray.Add(LPCValueFactory.Create(1));
        propMapRow.AsMapping.Add("level", LPCValueFactory.Create(10));
        propMapRow.AsMapping.Add("prop", propRow);
        propMapping = propMapRow;
        // skill_level 10 or lower appends the level-10 row before the level-11 row.
        if (skill_level < 11 && propMapping != null)
        {
            propsArr.Add(propMapping);
            propMapping = null;
        }
        propRow = LPCValueFactory.CreateArray();
        propMapRow = LPCValueFactory.CreateMapping();
        propRow.AsArray.Add(LPCValueFactory.Create(2796));
        if (skill_level > 10)
        {
            // skill_level 14 gives (14-10)*20 = 80.
            propRow.AsArray.Add(LPCValueFactory.Create((skill_level-10)*20));
        }
        else
        {
            propRow.AsArray.Add(LPCValueFactory.Create("?"));
        }
        propMapRow.AsMapping.Add("level", LPCValueFactory.Create(11));
        propMapRow.AsMapping.Add("prop", propRow);
        propsArr.Add(propMapRow);
        // skill_level 11 to 14 places the level-10 row after the level-11 row. At 15 or above it
        // is overwritten just below.
        if (skill_level < 15 && propMapping != null)
        {
            propsArr.Add(propMapping);
            propMapping = null;
        }
        
        propRow = LPCValueFactory.CreateArray();
        propMapRow = LPCValueFactory.CreateMapping();
        propRow.AsArray.Add(LPCValueFactory.Create(4693));
        propRow.AsArray.Add(LPCValueFactory.Create(200));
        propRow.AsArray.Add(LPCValueFactory.Create(22164));
        propRow.AsArray.Add(LPCValueFactory.Create(1));
        propRow.AsArray.Add(LPCValueFactory.Create(2));
        propMapRow.AsMapping.Add("level", LPCValueFactory.Create(15));
        propMapRow.AsMapping.Add("prop", propRow);
        propMapping = propMapRow;
        if (skill_level < 16 && propMapping != null)
        {
            propsArr.Add(propMapping);
            propMapping = null;
        }
        
        
        propRow = LPCValueFactory.CreateArray();
        propMapRow = LPCValueFactory.CreateMapping();
        propRow.AsArray.Add(LPCValueFactory.Create(496));
        if (skill_level > 15)
        {
            // skill_level 19 gives (19-15)*30 = 120.
            propRow.AsArray.Add(LPCValueFactory.Create((skill_level-15)*30));
        }
        else
        {
            propRow.AsArray.Add(LPCValueFactory.Create("?"));
        }
        propMapRow.AsMapping.Add("level", LPCValueFactory.Create(16));
        propMapRow.AsMapping.Add("prop", propRow);
        propsArr.Add(propMapRow);
        // skill_level 16 to 19 places the level-15 row after the level-16 row.
        if (skill_level < 20 && propMapping != null)
        {
            propsArr.Add(propMapping);
            propMapping = null;
        }
        
        propRow = LPCValueFactory.CreateArray();
        propMapRow = LPCValueFactory.CreateMapping();
        propRow.AsArray.Add(LPCValueFactory.Create(4693));
        propRow.AsArray.Add(LPCValueFactory.Create(200));
        propRow.AsArray.Add(LPCValueFactory.Create(22164));
        propRow.AsArray.Add(LPCValueFactory.Create(1));
        propRow.AsArray.Add(LPCValueFactory.Create(3));
        propMapRow.AsMapping.Add("level", LPCValueFactory.Create(20));
        propMapRow.AsMapping.Add("prop", propRow);
        propMapping = propMapRow;
        if (skill_level < 21 && propMapping != null)
        {
            propsArr.Add(propMapping);
            propMapping = null;
        }
        
        propRow = LPCValueFactory.CreateArray();
        propMapRow = LPCValueFactory.CreateMapping();
        propRow.AsArray.Add(LPCValueFactory.Create(13));
        if (skill_level > 20)
        {
            // skill_level 24 gives (24-20)*30 = 120.
            propRow.AsArray.Add(LPCValueFactory.Create((skill_level-20)*30));
        }
        else
        {
            propRow.AsArray.Add(LPCValueFactory.Create("?"));
        }
        propMapRow.AsMapping.Add("level", LPCValueFactory.Create(21));
        propMapRow.AsMapping.Add("prop", propRow);
        propsArr.Add(propMapRow);
        // skill_level 21 to 24 places the level-20 row after the level-21 row.
        if (skill_level < 25 && propMapping != null)
        {
            propsArr.Add(propMapping);
            propMapping = null;
        }
        
        propRow = LPCValueFactory.CreateArray();
        propMapRow = LPCValueFactory.CreateMapping();
        propRow.AsArray.Add(LPCValueFactory.Create(4693));
        propRow.AsArray.Add(LPCValueFactory.Create(200));
        propRow.AsArray.Add(LPCValueFactory.Create(22164));
        propRow.AsArray.Add(LPCValueFactory.Create(1));
        propRow.AsArray.Add(LPCValueFactory.Create(4));
        propMapRow.AsMapping.Add("level", LPCValueFactory.Create(25));
        propMapRow.AsMapping.Add("prop", propRow);
        propMapping = propMapRow;
        if (skill_level < 26 && propMapping != null)
        {
            propsArr.Add(propMapping);
            propMapping = null;
        }
        
        propRow = LPCValueFactory.CreateArray();
        propMapRow = LPCValueFactory.CreateMapping();
        propRow.AsArray.Add(LPCValueFactory.Create(2768));
        if (skill_level > 25)
        {
            // skill_level 29 gives (29-25)*40 = 160.
            propRow.AsArray.Add(LPCValueFactory.Create((skill_level-25)*40));
        }
        else
        {
            propRow.AsArray.Add(LPCValueFactory.Create("?"));
        }
        propMapRow.AsMapping.Add("level", LPCValueFactory.Create(26));
        propMapRow.AsMapping.Add("prop", propRow);
        propsArr.Add(propMapRow);
        // skill_level 26 to 29 places the level-25 row after the level-26 row. From 30 up it is
        // overwritten by the level-30 row.
        if (skill_level < 30 && propMapping != null)
        {
            propsArr.Add(propMapping);
            propMapping = null;
        }
        propRow = LPCValueFactory.CreateArray();
        propMapRow = LPCValueFactory.CreateMapping();
        propRow.AsArray.Add(LPCValueFactory.Create(4693));
        propRow.AsArray.Add(LPCValueFactory.Create(200));
        propRow.AsArray.Add(LPCValueFactory.Create(22164));
        propRow.AsArray.Add(LPCValueFactory.Create(1));
        propRow.AsArray.Add(LPCValueFactory.Create(5));
        propMapRow.AsMapping.Add("level", LPCValueFactory.Create(30));
        propMapRow.AsMapping.Add("prop", propRow);
        // Unlike the two methods above, the level-30 tier row is held here instead of being
        // appended directly, because more value rows follow it.
        propMapping = propMapRow;
        // skill_level 30 or lower keeps the level-30 row before the level-31 row.
        if (skill_level < 31 && propMapping != null)
        {
            propsArr.Add(propMapping);
            propMapping = null;
        }
        propRow = LPCValueFactory.CreateArray();
        propMapRow = LPCValueFactory.CreateMapping();
        propRow.AsArray.Add(LPCValueFactory.Create(2977));
        if (skill_level > 30)
        {
            // skill_level 33 gives (33-30)*30 = 90.
            propRow.AsArray.Add(LPCValueFactory.Create((skill_level-30)*30));
        }
        else
        {
            propRow.AsArray.Add(LPCValueFactory.Create("?"));
        }
        propMapRow.AsMapping.Add("level", LPCValueFactory.Create(31));
        propMapRow.AsMapping.Add("prop", propRow);
        propsArr.Add(propMapRow);
        // skill_level 31 to 34 places the level-30 row after the level-31 row. From 35 up it is
        // overwritten by the level-35 row.
        if (skill_level < 35 && propMapping != null)
        {
            propsArr.Add(propMapping);
            propMapping = null;
        }
        propRow = LPCValueFactory.CreateArray();
        propMapRow = LPCValueFactory.CreateMapping();
        propRow.AsArray.Add(LPCValueFactory.Create(4693));
        propRow.AsArray.Add(LPCValueFactory.Create(200));
        propRow.AsArray.Add(LPCValueFactory.Create(22164));
        propRow.AsArray.Add(LPCValueFactory.Create(1));
        propRow.AsArray.Add(LPCValueFactory.Create(6));
        propMapRow.AsMapping.Add("level", LPCValueFactory.Create(35));
        propMapRow.AsMapping.Add("prop", propRow);
        propMapping = propMapRow;
        // skill_level 35 or lower keeps the level-35 row before the level-36 row.
        if (skill_level < 36 && propMapping != null)
        {
            propsArr.Add(propMapping);
            propMapping = null;
        }
        propRow = LPCValueFactory.CreateArray();
        propMapRow = LPCValueFactory.CreateMapping();
        propRow.AsArray.Add(LPCValueFactory.Create(4717));
        if (skill_level > 35)
        {
            // skill_level 38 gives (38-35)*40 = 120.
            propRow.AsArray.Add(LPCValueFactory.Create((skill_level-35)*40));
        }
        else
        {
            propRow.AsArray.Add(LPCValueFactory.Create("?"));
        }
        propMapRow.AsMapping.Add("level", LPCValueFactory.Create(36));
        propMapRow.AsMapping.Add("prop", propRow);
        propsArr.Add(propMapRow);
        // skill_level 36 to 39 places the level-35 row after the level-36 row. From 40 up it is
        // still held at return and is left out.
        if (skill_level < 40 && propMapping != null)
        {
            propsArr.Add(propMapping);
            propMapping = null;
        }
        propRow = LPCValueFactory.CreateArray();
        propMapRow = LPCValueFactory.CreateMapping();
        propRow.AsArray.Add(LPCValueFactory.Create(4693));
        propRow.AsArray.Add(LPCValueFactory.Create(200));
        propRow.AsArray.Add(LPCValueFactory.Create(22164));
        propRow.AsArray.Add(LPCValueFactory.Create(1));
        propRow.AsArray.Add(LPCValueFactory.Create(7));
        propMapRow.AsMapping.Add("level", LPCValueFactory.Create(40));
        propMapRow.AsMapping.Add("prop", propRow);
        // The level-40 tier row is appended for every skill_level and is always the last entry.
        propsArr.Add(propMapRow);
        
        // The result holds eight value rows plus one to seven tier rows.
        return props;
    }
    
    /// <summary>
    /// The shortest variant, with value rows at levels 1, 6 and 11 and tier rows at 10 and 15. The
    /// amounts are skill_level*30, (skill_level-5)*60 and (skill_level-10)*30. Traced: skill_level
    /// 10 or lower gives levels 1, 6, 10, 11, 15; 11 to 14 gives 1, 6, 11, 10, 15; and 15 or above
    /// gives 1, 6, 11, 15.
    /// </summary>
    private static object CALC_DARK_SOUL_PROP(int skill_level)
    {
        LPCValue propMapping = null;
        LPCValue props = LPCValueFactory.CreateArray();
        LPCArray propsArr = props.AsArray;
        
        LPCValue propRow = LPCValueFactory.CreateArray();
        LPCValue propMapRow = LPCValueFactory.CreateMapping();
        propRow.AsArray.Add(LPCValueFactory.Create(26));
        if (skill_level > 0)
        {
            // skill_level 4 gives 120.
            propRow.AsArray.Add(LPCValueFactory.Create(skill_level*30));
        }
        else
        {
            propRow.AsArray.Add(LPCValueFactory.Create("?"));
        }
        propMapRow.AsMapping.Add("level", LPCValueFactory.Create(1));
        propMapRow.AsMapping.Add("prop", propRow);
        propsArr.Add(propMapRow);
        
        propRow = LPCValueFactory.CreateArray();
        propMapRow = LPCValueFactory.CreateMapping();
        propRow.AsArray.Add(LPCValueFactory.Create(4));
        if (skill_level > 5)
        {
            // skill_level 7 gives (7-5)*60 = 120.
            propRow.AsArray.Add(LPCValueFactory.Create((skill_level-5)*60));
        }
        else
        {
            propRow.AsArray.Add(LPCValueFactory.Create("?"));
        }
        propMapRow.AsMapping.Add("level", LPCValueFactory.Create(6));
        propMapRow.AsMapping.Add("prop", propRow);
        propsArr.Add(propMapRow);
        
        propRow = LPCValueFactory.CreateArray();
        propMapRow = LPCValueFactory.CreateMapping();
        propRow.AsArray.Add(LPCValueFactory.Create(4693));
        propRow.AsArray.Add(LPCValueFactory.Create(200));
        propRow.AsArray.Add(LPCValueFactory.Create(22028));
        propRow.AsArray.Add(LPCValueFactory.Create(1));
        propRow.AsArray.Add(LPCValueFactory.Create(1));
        propMapRow.AsMapping.Add("level", LPCValueFactory.Create(10));
        propMapRow.AsMapping.Add("prop", propRow);
        // Chooses the placement at once: the row is appended directly at skill_level 10 or lower
        // and is otherwise held for the check after the level-11 row.
        if (skill_level <= 10)
        {
            propsArr.Add(propMapRow);
        }
        else
        {
            propMapping = propMapRow;
        }
        if (skill_level < 11 && propMapping != null)
        {
            propsArr.Add(propMapping);
            propMapping = null;
        }
        
        propRow = LPCValueFactory.CreateArray();
        propMapRow = LPCValueFactory.CreateMapping();
        propRow.AsArray.Add(LPCValueFactory.Create(2775));
        if (skill_level > 10)
        {
            // skill_level 13 gives (13-10)*30 = 90.
            propRow.AsArray.Add(LPCValueFactory.Create((skill_level-10)*30));
        }
        else
        {
            propRow.AsArray.Add(LPCValueFactory.Create("?"));
        }
        propMapRow.AsMapping.Add("level", LPCValueFactory.Create(11));
        propMapRow.AsMapping.Add("prop", propRow);
        propsArr.Add(propMapRow);
        // skill_level 11 to 14 appends the held level-10 row after the level-11 row. At 15 or
        // above it is still held at return and is left out.
        if (skill_level < 15 && propMapping != null)
        {
            propsArr.Add(propMapping);
            propMapping = null;
        }
        
        propRow = LPCValueFactory.CreateArray();
        propMapRow = LPCValueFactory.CreateMapping();
        propRow.AsArray.Add(LPCValueFactory.Create(4693));
        propRow.AsArray.Add(LPCValueFactory.Create(200));
        propRow.AsArray.Add(LPCValueFactory.Create(22028));
        propRow.AsArray.Add(LPCValueFactory.Create(1));
        propRow.AsArray.Add(LPCValueFactory.Create(2));
        propMapRow.AsMapping.Add("level", LPCValueFactory.Create(15));
        propMapRow.AsMapping.Add("prop", propRow);
        // The level-15 tier row is appended for every skill_level, so the result has four or five
        // entries and always ends with this row.
        propsArr.Add(propMapRow);
        
        return props;
    }
    
    
}
