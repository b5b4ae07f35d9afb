/*
 * Builds, for a given level, a list of property entries for each of several equipment items in the
 * partial ScriptM class. Each of the seven methods asks Formula for one integer, using the key
 * "CALC_LEVEL_MAX_HP" and the level, and stores it in max_hp. It then appends small arrays made by
 * LPCValueFactory to one outer array, always in the same order, and returns that array as object.
 * Each entry is either a four-element array, whose second slot is a fixed number or a truncated
 * fraction of max_hp, or a three-element array whose middle slot is 1. The last slot of each entry
 * rises through 1, 10, 11, 20, 21, 30, 31, 40, 41, 50, so that field orders each list. The methods
 * share no state, and only BEHEMOTH_EQUIP_C_PROP uses level beyond the Formula call, to leave some
 * entries out.
 */
using Logic;
using Logic.LPC;
using static Logic.Skill;
using UnityEngine;

public partial class ScriptM
{
    /// <summary>
    /// Returns ten entries at every level. Four-element entries keyed 2887 or 2890 carry 23005 in
    /// the third slot, and three-element entries keyed 8 sit between them, except the one ending in
    /// 30, which uses 118. Only the 2887 entries depend on level, through max_hp.
    /// </summary>
    private static object BEELZUBUB_EQUIP_B_PROP(int level)
    {
        // The outer array receives entries in code order, so an entry's index follows its last
        // field: index 0 ends in 1, index 1 in 10, and so on up to index 9, which ends in 50.
        LPCValue result = LPCValueFactory.CreateArray();
        // Formula is called once and its result is reused by every scaled entry below. Each call
        // therefore costs one evaluation, however many entries are built.
        int max_hp = Formula<int>("CALC_LEVEL_MAX_HP", level);
        LPCValue new_property = LPCValueFactory.CreateArray();
        new_property.AsArray.Add(LPCValueFactory.Create(2887));
        // The double product is cast to int, which truncates toward zero: with max_hp 12345, 12345
        // * 0.01 = 123.45 becomes 123. Any max_hp below 100 yields 0 here.
        new_property.AsArray.Add(LPCValueFactory.Create((int)(max_hp * 0.01)));
        new_property.AsArray.Add(LPCValueFactory.Create(23005));
        new_property.AsArray.Add(LPCValueFactory.Create(1));
        result.AsArray.Add(new_property);
        // Three-element entries hold no scaled value, only their key, the constant 1 and the
        // last-slot number, so they are the same at every level.
        new_property = LPCValueFactory.CreateArray();
        new_property.AsArray.Add(LPCValueFactory.Create(8));
        new_property.AsArray.Add(LPCValueFactory.Create(1));
        new_property.AsArray.Add(LPCValueFactory.Create(10));
        result.AsArray.Add(new_property);
        new_property = LPCValueFactory.CreateArray();
        new_property.AsArray.Add(LPCValueFactory.Create(2890));
        // This entry carries the fixed 5 rather than a share of max_hp, so its second slot does
        // not change with level.
        new_property.AsArray.Add(LPCValueFactory.Create(5));
        new_property.AsArray.Add(LPCValueFactory.Create(23005));
        new_property.AsArray.Add(LPCValueFactory.Create(11));
        result.AsArray.Add(new_property);
        new_property = LPCValueFactory.CreateArray();
        new_property.AsArray.Add(LPCValueFactory.Create(8));
        new_property.AsArray.Add(LPCValueFactory.Create(1));
        new_property.AsArray.Add(LPCValueFactory.Create(20));
        result.AsArray.Add(new_property);
        new_property = LPCValueFactory.CreateArray();
        new_property.AsArray.Add(LPCValueFactory.Create(2887));
        // Half the rate of the first entry: 12345 * 0.005 = 61.725 truncates to 61. Any max_hp
        // below 200 gives 0.
        new_property.AsArray.Add(LPCValueFactory.Create((int)(max_hp * 0.005)));
        new_property.AsArray.Add(LPCValueFactory.Create(23005));
        new_property.AsArray.Add(LPCValueFactory.Create(21));
        result.AsArray.Add(new_property);
        new_property = LPCValueFactory.CreateArray();
        // Every method in this file places an entry keyed 118 with 1 and 30 at this position,
        // whatever key its other three-element entries use.
        new_property.AsArray.Add(LPCValueFactory.Create(118));
        new_property.AsArray.Add(LPCValueFactory.Create(1));
        new_property.AsArray.Add(LPCValueFactory.Create(30));
        result.AsArray.Add(new_property);
        new_property = LPCValueFactory.CreateArray();
        new_property.AsArray.Add(LPCValueFactory.Create(2887));
        // The same 0.005 share is repeated for the entries ending in 31 and 41, so these three
        // 2887 entries always hold equal values.
        new_property.AsArray.Add(LPCValueFactory.Create((int)(max_hp * 0.005)));
        new_property.AsArray.Add(LPCValueFactory.Create(23005));
        new_property.AsArray.Add(LPCValueFactory.Create(31));
        result.AsArray.Add(new_property);
        new_property = LPCValueFactory.CreateArray();
        new_property.AsArray.Add(LPCValueFactory.Create(8));
        new_property.AsArray.Add(LPCValueFactory.Create(1));
        new_property.AsArray.Add(LPCValueFactory.Create(40));
        result.AsArray.Add(new_property);
        new_property = LPCValueFactory.CreateArray();
        new_property.AsArray.Add(LPCValueFactory.Create(2887));
        new_property.AsArray.Add(LPCValueFactory.Create((int)(max_hp * 0.005)));
        new_property.AsArray.Add(LPCValueFactory.Create(23005));
        new_property.AsArray.Add(LPCValueFactory.Create(41));
        result.AsArray.Add(new_property);
        new_property = LPCValueFactory.CreateArray();
        new_property.AsArray.Add(LPCValueFactory.Create(8));
        new_property.AsArray.Add(LPCValueFactory.Create(1));
        new_property.AsArray.Add(LPCValueFactory.Create(50));
        result.AsArray.Add(new_property);
        // A new outer array is built on each call; nothing is cached between calls or levels.
        return result;
    }
    /// <summary>
    /// Same layout and values as BEELZUBUB_EQUIP_B_PROP, except that the three-element entries
    /// ending in 10, 20, 40 and 50 are keyed 7 instead of 8.
    /// </summary>
    private static object BEELZUBUB_EQUIP_C_PROP(int level)
    {
        LPCValue result = LPCValueFactory.CreateArray();
        // The result is stored as an int; the shares below multiply it by a double and cast back,
        // truncating each product separately.
        int max_hp = Formula<int>("CALC_LEVEL_MAX_HP", level);
        LPCValue new_property = LPCValueFactory.CreateArray();
        new_property.AsArray.Add(LPCValueFactory.Create(2887));
        // Same 0.01 share as the first entry of BEELZUBUB_EQUIP_B_PROP, so both lists give the
        // same number at the same level: 12345 gives 123.
        new_property.AsArray.Add(LPCValueFactory.Create((int)(max_hp * 0.01)));
        new_property.AsArray.Add(LPCValueFactory.Create(23005));
        new_property.AsArray.Add(LPCValueFactory.Create(1));
        result.AsArray.Add(new_property);
        new_property = LPCValueFactory.CreateArray();
        new_property.AsArray.Add(LPCValueFactory.Create(7));
        new_property.AsArray.Add(LPCValueFactory.Create(1));
        new_property.AsArray.Add(LPCValueFactory.Create(10));
        result.AsArray.Add(new_property);
        new_property = LPCValueFactory.CreateArray();
        new_property.AsArray.Add(LPCValueFactory.Create(2890));
        // Fixed 5 with key 2890, matching the entry ending in 11 in BEELZUBUB_EQUIP_B_PROP.
        new_property.AsArray.Add(LPCValueFactory.Create(5));
        new_property.AsArray.Add(LPCValueFactory.Create(23005));
        new_property.AsArray.Add(LPCValueFactory.Create(11));
        result.AsArray.Add(new_property);
        new_property = LPCValueFactory.CreateArray();
        new_property.AsArray.Add(LPCValueFactory.Create(7));
        new_property.AsArray.Add(LPCValueFactory.Create(1));
        new_property.AsArray.Add(LPCValueFactory.Create(20));
        result.AsArray.Add(new_property);
        new_property = LPCValueFactory.CreateArray();
        new_property.AsArray.Add(LPCValueFactory.Create(2887));
        // 0.005 share, truncated: a max_hp of 199 gives 0.995, which becomes 0, while 200 gives
        // exactly 1.
        new_property.AsArray.Add(LPCValueFactory.Create((int)(max_hp * 0.005)));
        new_property.AsArray.Add(LPCValueFactory.Create(23005));
        new_property.AsArray.Add(LPCValueFactory.Create(21));
        result.AsArray.Add(new_property);
        new_property = LPCValueFactory.CreateArray();
        // The 118 entry is the only three-element entry here not keyed 7.
        new_property.AsArray.Add(LPCValueFactory.Create(118));
        new_property.AsArray.Add(LPCValueFactory.Create(1));
        new_property.AsArray.Add(LPCValueFactory.Create(30));
        result.AsArray.Add(new_property);
        new_property = LPCValueFactory.CreateArray();
        new_property.AsArray.Add(LPCValueFactory.Create(2887));
        new_property.AsArray.Add(LPCValueFactory.Create((int)(max_hp * 0.005)));
        new_property.AsArray.Add(LPCValueFactory.Create(23005));
        new_property.AsArray.Add(LPCValueFactory.Create(31));
        result.AsArray.Add(new_property);
        new_property = LPCValueFactory.CreateArray();
        new_property.AsArray.Add(LPCValueFactory.Create(7));
        new_property.AsArray.Add(LPCValueFactory.Create(1));
        new_property.AsArray.Add(LPCValueFactory.Create(40));
        result.AsArray.Add(new_property);
        new_property = LPCValueFactory.CreateArray();
        new_property.AsArray.Add(LPCValueFactory.Create(2887));
        new_property.AsArray.Add(LPCValueFactory.Create((int)(max_hp * 0.005)));
        new_property.AsArray.Add(LPCValueFactory.Create(23005));
        new_property.AsArray.Add(LPCValueFactory.Create(41));
        result.AsArray.Add(new_property);
        new_property = LPCValueFactory.CreateArray();
        new_property.AsArray.Add(LPCValueFactory.Create(7));
        new_property.AsArray.Add(LPCValueFactory.Create(1));
        new_property.AsArray.Add(LPCValueFactory.Create(50));
        result.AsArray.Add(new_property);
        // Returns the ten-entry array, boxed as object for the caller.
        return result;
    }
    /// <summary>
    /// Returns ten entries at every level. Four-element entries keyed 2878, 2879 or 2880 carry
    /// 23010 in the third slot and a level-scaled second slot, and three-element entries keyed 5
    /// come between them, except the 118 entry ending in 30.
    /// </summary>
    private static object BEHEMOTH_EQUIP_A_PROP(int level)
    {
        LPCValue result = LPCValueFactory.CreateArray();
        // Every four-element entry in this method uses max_hp, so all five scaled values move
        // together when the formula's result changes.
        int max_hp = Formula<int>("CALC_LEVEL_MAX_HP", level);
        LPCValue new_property = LPCValueFactory.CreateArray();
        new_property.AsArray.Add(LPCValueFactory.Create(2878));
        // 12345 * 0.025 = 308.625 truncates to 308. A max_hp below 40 yields 0.
        new_property.AsArray.Add(LPCValueFactory.Create((int)(max_hp * 0.025)));
        new_property.AsArray.Add(LPCValueFactory.Create(23010));
        new_property.AsArray.Add(LPCValueFactory.Create(1));
        result.AsArray.Add(new_property);
        new_property = LPCValueFactory.CreateArray();
        new_property.AsArray.Add(LPCValueFactory.Create(5));
        new_property.AsArray.Add(LPCValueFactory.Create(1));
        new_property.AsArray.Add(LPCValueFactory.Create(10));
        result.AsArray.Add(new_property);
        new_property = LPCValueFactory.CreateArray();
        new_property.AsArray.Add(LPCValueFactory.Create(2879));
        // Key 2879 takes 3%: 12345 * 0.03 = 370.35 truncates to 370.
        new_property.AsArray.Add(LPCValueFactory.Create((int)(max_hp * 0.03)));
        new_property.AsArray.Add(LPCValueFactory.Create(23010));
        new_property.AsArray.Add(LPCValueFactory.Create(11));
        result.AsArray.Add(new_property);
        new_property = LPCValueFactory.CreateArray();
        new_property.AsArray.Add(LPCValueFactory.Create(5));
        new_property.AsArray.Add(LPCValueFactory.Create(1));
        new_property.AsArray.Add(LPCValueFactory.Create(20));
        result.AsArray.Add(new_property);
        new_property = LPCValueFactory.CreateArray();
        new_property.AsArray.Add(LPCValueFactory.Create(2878));
        // 12345 * 0.015 = 185.175 truncates to 185. The same rate is used again for the entry
        // ending in 41.
        new_property.AsArray.Add(LPCValueFactory.Create((int)(max_hp * 0.015)));
        new_property.AsArray.Add(LPCValueFactory.Create(23010));
        new_property.AsArray.Add(LPCValueFactory.Create(21));
        result.AsArray.Add(new_property);
        new_property = LPCValueFactory.CreateArray();
        new_property.AsArray.Add(LPCValueFactory.Create(118));
        new_property.AsArray.Add(LPCValueFactory.Create(1));
        new_property.AsArray.Add(LPCValueFactory.Create(30));
        result.AsArray.Add(new_property);
        new_property = LPCValueFactory.CreateArray();
        new_property.AsArray.Add(LPCValueFactory.Create(2880));
        // Key 2880 takes the largest share in this file: 12345 * 0.06 = 740.7 truncates to 740.
        new_property.AsArray.Add(LPCValueFactory.Create((int)(max_hp * 0.06)));
        new_property.AsArray.Add(LPCValueFactory.Create(23010));
        new_property.AsArray.Add(LPCValueFactory.Create(31));
        result.AsArray.Add(new_property);
        new_property = LPCValueFactory.CreateArray();
        new_property.AsArray.Add(LPCValueFactory.Create(5));
        new_property.AsArray.Add(LPCValueFactory.Create(1));
        new_property.AsArray.Add(LPCValueFactory.Create(40));
        result.AsArray.Add(new_property);
        new_property = LPCValueFactory.CreateArray();
        new_property.AsArray.Add(LPCValueFactory.Create(2878));
        // Repeats the 2878 entry at 0.015, so the entries ending in 21 and 41 always hold equal
        // values, while the one ending in 1 uses 0.025.
        new_property.AsArray.Add(LPCValueFactory.Create((int)(max_hp * 0.015)));
        new_property.AsArray.Add(LPCValueFactory.Create(23010));
        new_property.AsArray.Add(LPCValueFactory.Create(41));
        result.AsArray.Add(new_property);
        new_property = LPCValueFactory.CreateArray();
        new_property.AsArray.Add(LPCValueFactory.Create(5));
        new_property.AsArray.Add(LPCValueFactory.Create(1));
        new_property.AsArray.Add(LPCValueFactory.Create(50));
        result.AsArray.Add(new_property);
        // Returns all ten entries; level changes only the scaled numbers, never how many entries
        // there are.
        return result;
    }
    /// <summary>
    /// Same entries and rates as BEHEMOTH_EQUIP_A_PROP, except that the three-element entries
    /// ending in 10, 20, 40 and 50 are keyed 8 instead of 5.
    /// </summary>
    private static object BEHEMOTH_EQUIP_B_PROP(int level)
    {
        LPCValue result = LPCValueFactory.CreateArray();
        // As in the other methods, the int result feeds each scaled entry through a double product
        // and a truncating cast.
        int max_hp = Formula<int>("CALC_LEVEL_MAX_HP", level);
        LPCValue new_property = LPCValueFactory.CreateArray();
        new_property.AsArray.Add(LPCValueFactory.Create(2878));
        // 0.025 share, as in BEHEMOTH_EQUIP_A_PROP: 12345 gives 308.
        new_property.AsArray.Add(LPCValueFactory.Create((int)(max_hp * 0.025)));
        new_property.AsArray.Add(LPCValueFactory.Create(23010));
        new_property.AsArray.Add(LPCValueFactory.Create(1));
        result.AsArray.Add(new_property);
        new_property = LPCValueFactory.CreateArray();
        new_property.AsArray.Add(LPCValueFactory.Create(8));
        new_property.AsArray.Add(LPCValueFactory.Create(1));
        new_property.AsArray.Add(LPCValueFactory.Create(10));
        result.AsArray.Add(new_property);
        new_property = LPCValueFactory.CreateArray();
        new_property.AsArray.Add(LPCValueFactory.Create(2879));
        // 0.03 share: a max_hp of 1000 gives 30.
        new_property.AsArray.Add(LPCValueFactory.Create((int)(max_hp * 0.03)));
        new_property.AsArray.Add(LPCValueFactory.Create(23010));
        new_property.AsArray.Add(LPCValueFactory.Create(11));
        result.AsArray.Add(new_property);
        new_property = LPCValueFactory.CreateArray();
        new_property.AsArray.Add(LPCValueFactory.Create(8));
        new_property.AsArray.Add(LPCValueFactory.Create(1));
        new_property.AsArray.Add(LPCValueFactory.Create(20));
        result.AsArray.Add(new_property);
        new_property = LPCValueFactory.CreateArray();
        new_property.AsArray.Add(LPCValueFactory.Create(2878));
        // 0.015 share: a max_hp of 1000 gives 15.
        new_property.AsArray.Add(LPCValueFactory.Create((int)(max_hp * 0.015)));
        new_property.AsArray.Add(LPCValueFactory.Create(23010));
        new_property.AsArray.Add(LPCValueFactory.Create(21));
        result.AsArray.Add(new_property);
        new_property = LPCValueFactory.CreateArray();
        new_property.AsArray.Add(LPCValueFactory.Create(118));
        new_property.AsArray.Add(LPCValueFactory.Create(1));
        new_property.AsArray.Add(LPCValueFactory.Create(30));
        result.AsArray.Add(new_property);
        new_property = LPCValueFactory.CreateArray();
        new_property.AsArray.Add(LPCValueFactory.Create(2880));
        // 0.06 share: a max_hp of 1000 gives 60.
        new_property.AsArray.Add(LPCValueFactory.Create((int)(max_hp * 0.06)));
        new_property.AsArray.Add(LPCValueFactory.Create(23010));
        new_property.AsArray.Add(LPCValueFactory.Create(31));
        result.AsArray.Add(new_property);
        new_property = LPCValueFactory.CreateArray();
        new_property.AsArray.Add(LPCValueFactory.Create(8));
        new_property.AsArray.Add(LPCValueFactory.Create(1));
        new_property.AsArray.Add(LPCValueFactory.Create(40));
        result.AsArray.Add(new_property);
        new_property = LPCValueFactory.CreateArray();
        new_property.AsArray.Add(LPCValueFactory.Create(2878));
        new_property.AsArray.Add(LPCValueFactory.Create((int)(max_hp * 0.015)));
        new_property.AsArray.Add(LPCValueFactory.Create(23010));
        new_property.AsArray.Add(LPCValueFactory.Create(41));
        result.AsArray.Add(new_property);
        new_property = LPCValueFactory.CreateArray();
        new_property.AsArray.Add(LPCValueFactory.Create(8));
        new_property.AsArray.Add(LPCValueFactory.Create(1));
        new_property.AsArray.Add(LPCValueFactory.Create(50));
        result.AsArray.Add(new_property);
        // Ten entries, all of them unconditional.
        return result;
    }
    /// <summary>
    /// Starts with the same first six entries as BEHEMOTH_EQUIP_A_PROP, then gates the later ones
    /// on level. The list holds 7 entries below level 11, 8 from level 11 to 30, and 10 from level
    /// 31 up. The three-element entries ending in 40 and 50 are keyed 8, while those ending in 10
    /// and 20 are keyed 5.
    /// </summary>
    private static object BEHEMOTH_EQUIP_C_PROP(int level)
    {
        LPCValue result = LPCValueFactory.CreateArray();
        // max_hp is computed even when the gated entries that use it are skipped; the ungated
        // entries ending in 1, 11 and 21 still use it.
        int max_hp = Formula<int>("CALC_LEVEL_MAX_HP", level);
        LPCValue new_property = LPCValueFactory.CreateArray();
        new_property.AsArray.Add(LPCValueFactory.Create(2878));
        new_property.AsArray.Add(LPCValueFactory.Create((int)(max_hp * 0.025)));
        new_property.AsArray.Add(LPCValueFactory.Create(23010));
        new_property.AsArray.Add(LPCValueFactory.Create(1));
        result.AsArray.Add(new_property);
        new_property = LPCValueFactory.CreateArray();
        new_property.AsArray.Add(LPCValueFactory.Create(5));
        new_property.AsArray.Add(LPCValueFactory.Create(1));
        new_property.AsArray.Add(LPCValueFactory.Create(10));
        result.AsArray.Add(new_property);
        new_property = LPCValueFactory.CreateArray();
        new_property.AsArray.Add(LPCValueFactory.Create(2879));
        new_property.AsArray.Add(LPCValueFactory.Create((int)(max_hp * 0.03)));
        new_property.AsArray.Add(LPCValueFactory.Create(23010));
        new_property.AsArray.Add(LPCValueFactory.Create(11));
        result.AsArray.Add(new_property);
        new_property = LPCValueFactory.CreateArray();
        new_property.AsArray.Add(LPCValueFactory.Create(5));
        new_property.AsArray.Add(LPCValueFactory.Create(1));
        new_property.AsArray.Add(LPCValueFactory.Create(20));
        result.AsArray.Add(new_property);
        new_property = LPCValueFactory.CreateArray();
        new_property.AsArray.Add(LPCValueFactory.Create(2878));
        new_property.AsArray.Add(LPCValueFactory.Create((int)(max_hp * 0.015)));
        new_property.AsArray.Add(LPCValueFactory.Create(23010));
        new_property.AsArray.Add(LPCValueFactory.Create(21));
        result.AsArray.Add(new_property);
        new_property = LPCValueFactory.CreateArray();
        new_property.AsArray.Add(LPCValueFactory.Create(118));
        new_property.AsArray.Add(LPCValueFactory.Create(1));
        new_property.AsArray.Add(LPCValueFactory.Create(30));
        result.AsArray.Add(new_property);
        // At level 10 this entry is skipped, so the entry ending in 30 is followed directly by the
        // one ending in 40. At level 11 it is added as the eighth element.
        if (level >= 11)
        {
            new_property = LPCValueFactory.CreateArray();
            new_property.AsArray.Add(LPCValueFactory.Create(2880));
            // 0.06 share when present: 12345 gives 740.
            new_property.AsArray.Add(LPCValueFactory.Create((int)(max_hp * 0.06)));
            new_property.AsArray.Add(LPCValueFactory.Create(23010));
            new_property.AsArray.Add(LPCValueFactory.Create(31));
            result.AsArray.Add(new_property);
        }
        // This entry has no guard and is appended at every level. Its index is therefore 6 below
        // level 11 and 7 from level 11 on.
        new_property = LPCValueFactory.CreateArray();
        new_property.AsArray.Add(LPCValueFactory.Create(8));
        new_property.AsArray.Add(LPCValueFactory.Create(1));
        new_property.AsArray.Add(LPCValueFactory.Create(40));
        result.AsArray.Add(new_property);
        // At level 30 this is skipped, leaving 8 entries. At level 31 it and the next block both
        // add, giving 10.
        if (level >= 31)
        {
            new_property = LPCValueFactory.CreateArray();
            new_property.AsArray.Add(LPCValueFactory.Create(2878));
            new_property.AsArray.Add(LPCValueFactory.Create((int)(max_hp * 0.015)));
            new_property.AsArray.Add(LPCValueFactory.Create(23010));
            new_property.AsArray.Add(LPCValueFactory.Create(41));
            result.AsArray.Add(new_property);
        }
        // The same condition is tested again, so the entries ending in 41 and 50 are always added
        // or skipped together, and in that order.
        if (level >= 31)
        {
            new_property = LPCValueFactory.CreateArray();
            new_property.AsArray.Add(LPCValueFactory.Create(8));
            new_property.AsArray.Add(LPCValueFactory.Create(1));
            new_property.AsArray.Add(LPCValueFactory.Create(50));
            result.AsArray.Add(new_property);
        }
        // Callers must not assume a fixed length or fixed indexes for the later entries of this
        // list.
        return result;
    }
    /// <summary>
    /// Returns ten entries at every level. Four-element entries keyed 2886 or 4034 carry 23006 in
    /// the third slot, and three-element entries keyed 5 come between them, except the 118 entry
    /// ending in 30.
    /// </summary>
    private static object BERIAL_EQUIP_A_PROP(int level)
    {
        LPCValue result = LPCValueFactory.CreateArray();
        // Only the 2886 entries read max_hp; the 4034 entry is constant.
        int max_hp = Formula<int>("CALC_LEVEL_MAX_HP", level);
        LPCValue new_property = LPCValueFactory.CreateArray();
        new_property.AsArray.Add(LPCValueFactory.Create(2886));
        // 1% of max_hp, truncated: 12345 gives 123.
        new_property.AsArray.Add(LPCValueFactory.Create((int)(max_hp * 0.01)));
        new_property.AsArray.Add(LPCValueFactory.Create(23006));
        new_property.AsArray.Add(LPCValueFactory.Create(1));
        result.AsArray.Add(new_property);
        new_property = LPCValueFactory.CreateArray();
        new_property.AsArray.Add(LPCValueFactory.Create(5));
        new_property.AsArray.Add(LPCValueFactory.Create(1));
        new_property.AsArray.Add(LPCValueFactory.Create(10));
        result.AsArray.Add(new_property);
        new_property = LPCValueFactory.CreateArray();
        new_property.AsArray.Add(LPCValueFactory.Create(4034));
        // Key 4034 carries the fixed 5, so the entry ending in 11 is the same at every level.
        new_property.AsArray.Add(LPCValueFactory.Create(5));
        new_property.AsArray.Add(LPCValueFactory.Create(23006));
        new_property.AsArray.Add(LPCValueFactory.Create(11));
        result.AsArray.Add(new_property);
        new_property = LPCValueFactory.CreateArray();
        new_property.AsArray.Add(LPCValueFactory.Create(5));
        new_property.AsArray.Add(LPCValueFactory.Create(1));
        new_property.AsArray.Add(LPCValueFactory.Create(20));
        result.AsArray.Add(new_property);
        new_property = LPCValueFactory.CreateArray();
        new_property.AsArray.Add(LPCValueFactory.Create(2886));
        // Entries ending in 21, 31 and 41 all use 0.005, so they always hold the same value, half
        // of the first entry's rate.
        new_property.AsArray.Add(LPCValueFactory.Create((int)(max_hp * 0.005)));
        new_property.AsArray.Add(LPCValueFactory.Create(23006));
        new_property.AsArray.Add(LPCValueFactory.Create(21));
        result.AsArray.Add(new_property);
        new_property = LPCValueFactory.CreateArray();
        new_property.AsArray.Add(LPCValueFactory.Create(118));
        new_property.AsArray.Add(LPCValueFactory.Create(1));
        new_property.AsArray.Add(LPCValueFactory.Create(30));
        result.AsArray.Add(new_property);
        new_property = LPCValueFactory.CreateArray();
        new_property.AsArray.Add(LPCValueFactory.Create(2886));
        // 12345 * 0.005 = 61.725 truncates to 61.
        new_property.AsArray.Add(LPCValueFactory.Create((int)(max_hp * 0.005)));
        new_property.AsArray.Add(LPCValueFactory.Create(23006));
        new_property.AsArray.Add(LPCValueFactory.Create(31));
        result.AsArray.Add(new_property);
        new_property = LPCValueFactory.CreateArray();
        new_property.AsArray.Add(LPCValueFactory.Create(5));
        new_property.AsArray.Add(LPCValueFactory.Create(1));
        new_property.AsArray.Add(LPCValueFactory.Create(40));
        result.AsArray.Add(new_property);
        new_property = LPCValueFactory.CreateArray();
        new_property.AsArray.Add(LPCValueFactory.Create(2886));
        new_property.AsArray.Add(LPCValueFactory.Create((int)(max_hp * 0.005)));
        new_property.AsArray.Add(LPCValueFactory.Create(23006));
        new_property.AsArray.Add(LPCValueFactory.Create(41));
        result.AsArray.Add(new_property);
        new_property = LPCValueFactory.CreateArray();
        new_property.AsArray.Add(LPCValueFactory.Create(5));
        new_property.AsArray.Add(LPCValueFactory.Create(1));
        new_property.AsArray.Add(LPCValueFactory.Create(50));
        result.AsArray.Add(new_property);
        // Returns the ten entries in ascending order of their last slot.
        return result;
    }
    /// <summary>
    /// Same layout and values as BERIAL_EQUIP_A_PROP, except that the three-element entries ending
    /// in 10, 20, 40 and 50 are keyed 6 instead of 5.
    /// </summary>
    private static object BERIAL_EQUIP_B_PROP(int level)
    {
        LPCValue result = LPCValueFactory.CreateArray();
        // With a max_hp below 200, every 0.005 entry below becomes 0. The 0.01 entry stays above 0
        // once max_hp reaches 100.
        int max_hp = Formula<int>("CALC_LEVEL_MAX_HP", level);
        LPCValue new_property = LPCValueFactory.CreateArray();
        new_property.AsArray.Add(LPCValueFactory.Create(2886));
        // Same 0.01 share as BERIAL_EQUIP_A_PROP's first entry: a max_hp of 100 gives exactly 1.
        new_property.AsArray.Add(LPCValueFactory.Create((int)(max_hp * 0.01)));
        new_property.AsArray.Add(LPCValueFactory.Create(23006));
        new_property.AsArray.Add(LPCValueFactory.Create(1));
        result.AsArray.Add(new_property);
        new_property = LPCValueFactory.CreateArray();
        new_property.AsArray.Add(LPCValueFactory.Create(6));
        new_property.AsArray.Add(LPCValueFactory.Create(1));
        new_property.AsArray.Add(LPCValueFactory.Create(10));
        result.AsArray.Add(new_property);
        new_property = LPCValueFactory.CreateArray();
        new_property.AsArray.Add(LPCValueFactory.Create(4034));
        // Fixed 5 for key 4034, unaffected by level.
        new_property.AsArray.Add(LPCValueFactory.Create(5));
        new_property.AsArray.Add(LPCValueFactory.Create(23006));
        new_property.AsArray.Add(LPCValueFactory.Create(11));
        result.AsArray.Add(new_property);
        new_property = LPCValueFactory.CreateArray();
        new_property.AsArray.Add(LPCValueFactory.Create(6));
        new_property.AsArray.Add(LPCValueFactory.Create(1));
        new_property.AsArray.Add(LPCValueFactory.Create(20));
        result.AsArray.Add(new_property);
        new_property = LPCValueFactory.CreateArray();
        new_property.AsArray.Add(LPCValueFactory.Create(2886));
        // 0.005 share: a max_hp of 1000 gives 5.
        new_property.AsArray.Add(LPCValueFactory.Create((int)(max_hp * 0.005)));
        new_property.AsArray.Add(LPCValueFactory.Create(23006));
        new_property.AsArray.Add(LPCValueFactory.Create(21));
        result.AsArray.Add(new_property);
        new_property = LPCValueFactory.CreateArray();
        new_property.AsArray.Add(LPCValueFactory.Create(118));
        new_property.AsArray.Add(LPCValueFactory.Create(1));
        new_property.AsArray.Add(LPCValueFactory.Create(30));
        result.AsArray.Add(new_property);
        new_property = LPCValueFactory.CreateArray();
        new_property.AsArray.Add(LPCValueFactory.Create(2886));
        new_property.AsArray.Add(LPCValueFactory.Create((int)(max_hp * 0.005)));
        new_property.AsArray.Add(LPCValueFactory.Create(23006));
        new_property.AsArray.Add(LPCValueFactory.Create(31));
        result.AsArray.Add(new_property);
        new_property = LPCValueFactory.CreateArray();
        new_property.AsArray.Add(LPCValueFactory.Create(6));
        new_property.AsArray.Add(LPCValueFactory.Create(1));
        new_property.AsArray.Add(LPCValueFactory.Create(40));
        result.AsArray.Add(new_property);
        new_property = LPCValueFactory.CreateArray();
        new_property.AsArray.Add(LPCValueFactory.Create(2886));
        new_property.AsArray.Add(LPCValueFactory.Create((int)(max_hp * 0.005)));
        new_property.AsArray.Add(LPCValueFactory.Create(23006));
        new_property.AsArray.Add(LPCValueFactory.Create(41));
        result.AsArray.Add(new_property);
        new_property = LPCValueFactory.CreateArray();
        new_property.AsArray.Add(LPCValueFactory.Create(6));
        new_property.AsArray.Add(LPCValueFactory.Create(1));
        new_property.AsArray.Add(LPCValueFactory.Create(50));
        result.AsArray.Add(new_property);
        // Returns the ten-entry array as object; each call yields a new outer array.
        return result;
    }
}
