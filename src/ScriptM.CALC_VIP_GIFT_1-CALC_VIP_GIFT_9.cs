/*
 * Builds the reward list shown for each VIP gift tier. Every method creates an LPC array and
 * appends one fresh mapping per reward, in display order, then returns the array boxed as object.
 * Each mapping holds an "icon" value and a "desc" string. Descriptions come from localized
 * templates on L, either filled by string.Format with fixed amounts or used as they are. Icons are
 * either string keys or integers, so whatever reads the entries must accept both types. Tiers 4
 * and 15 are the only ones that read game state: they take the current user's level from ME.user
 * and turn it into max HP through the CALC_LEVEL_MAX_HP formula before formatting.
 */
using UnityEngine;
using Logic;
using Logic.LPC;
using static Logic.Item;
using static Logic.Skill;

public partial class ScriptM
{
    /// <summary>
    /// Tier 1 returns three entries in this order: rep 200, money 100000 and bsp 800. Across the
    /// file each formatted template is paired with one icon key: DESC_1 with "rep", DESC_2 with
    /// "money", DESC_3 with "bsp", DESC_4 with "faith", DESC_5 with "lineage_point" and DESC_6 with
    /// "totem_chip". Changing an amount therefore means editing only the numeric argument.
    /// </summary>
    private static  object CALC_VIP_GIFT_1( int level )
    {
        // The array is created first, and each entry is appended only after both of its keys are
        // set. The final order of entries is the order of the AsArray.Add calls.
        LPCValue result = LPCValueFactory.CreateArray();
        LPCValue element = LPCValueFactory.CreateMapping();
        LPCValue _icon = LPCValueFactory.Create("rep");
        string str;
        // string.Format puts the amount into the template's placeholder using the current
        // culture's default integer format, so 200 becomes "200" with no grouping separators. A
        // template that refers to an index beyond the arguments supplied throws FormatException.
        str = string.Format(L.CALC_VIP_GIFT_DESC_1, 200 );
        LPCValue _desc = LPCValueFactory.Create(str);
        element.AsMapping.Add("icon", _icon);
        element.AsMapping.Add("desc", _desc);
        result.AsArray.Add(element);
        
        // A new mapping is created for every entry. Reusing the previous one would put a second
        // "icon" and "desc" into a mapping object that is already stored in the array, which would
        // also change that earlier entry.
        element = LPCValueFactory.CreateMapping();
        _icon = LPCValueFactory.Create("money");
        str = string.Format(L.CALC_VIP_GIFT_DESC_2, 100000 );
        _desc = LPCValueFactory.Create(str);
        element.AsMapping.Add("icon", _icon);
        element.AsMapping.Add("desc", _desc);
        result.AsArray.Add(element);
        
        element = LPCValueFactory.CreateMapping();
        _icon = LPCValueFactory.Create("bsp");
        str = string.Format(L.CALC_VIP_GIFT_DESC_3, 800 );
        _desc = LPCValueFactory.Create(str);
        element.AsMapping.Add("icon", _icon);
        element.AsMapping.Add("desc", _desc);
        result.AsArray.Add(element);
        
        return result;
    }

    /// <summary>
    /// Tier 10 returns five entries: rep 1500, money 500000, faith 8000, lineage_point 8000, and a
    /// last entry with an integer icon and an unformatted description.
    /// </summary>
    private static  object CALC_VIP_GIFT_10( int level )
    {
        LPCValue result = LPCValueFactory.CreateArray();
        LPCValue element = LPCValueFactory.CreateMapping();
        LPCValue _icon = LPCValueFactory.Create("rep");
        string str;
        str = string.Format(L.CALC_VIP_GIFT_DESC_1, 1500 );
        LPCValue _desc = LPCValueFactory.Create(str);
        element.AsMapping.Add("icon", _icon);
        element.AsMapping.Add("desc", _desc);
        result.AsArray.Add(element);
        
        element = LPCValueFactory.CreateMapping();
        _icon = LPCValueFactory.Create("money");
        str = string.Format(L.CALC_VIP_GIFT_DESC_2, 500000 );
        _desc = LPCValueFactory.Create(str);
        element.AsMapping.Add("icon", _icon);
        element.AsMapping.Add("desc", _desc);
        result.AsArray.Add(element);
        
        element = LPCValueFactory.CreateMapping();
        _icon = LPCValueFactory.Create("faith");
        str = string.Format(L.CALC_VIP_GIFT_DESC_4, 8000 );
        _desc = LPCValueFactory.Create(str);
        element.AsMapping.Add("icon", _icon);
        element.AsMapping.Add("desc", _desc);
        result.AsArray.Add(element);
        
        element = LPCValueFactory.CreateMapping();
        _icon = LPCValueFactory.Create("lineage_point");
        str = string.Format( L.CALC_VIP_GIFT_DESC_5, 8000 );
        _desc = LPCValueFactory.Create(str);
        element.AsMapping.Add("icon", _icon);
        element.AsMapping.Add("desc", _desc);
        result.AsArray.Add(element);
        
        element = LPCValueFactory.CreateMapping();

        // The template is used as it is, without string.Format, so any braces it contains appear
        // literally in the text instead of being treated as placeholders.
        str = L.CALC_VIP_GIFT_DESC_18;
        // LPCValueFactory.Create receives an int here rather than a string key, so this entry's
        // "icon" value has a different type from the entries above it.
        _icon = LPCValueFactory.Create(40745);
        _desc = LPCValueFactory.Create(str);
        element.AsMapping.Add("icon", _icon);
        element.AsMapping.Add("desc", _desc);
        result.AsArray.Add(element);
        
        return result;
    }
    
    /// <summary>
    /// Tier 11 returns three entries, all with formatted amounts: rep 1000, money 300000 and faith
    /// 8000.
    /// </summary>
    private static  object CALC_VIP_GIFT_11( int level )
    {
        LPCValue result = LPCValueFactory.CreateArray();
        LPCValue element = LPCValueFactory.CreateMapping();
        LPCValue _icon = LPCValueFactory.Create("rep");
        string str;
        str = string.Format(L.CALC_VIP_GIFT_DESC_1, 1000 );
        LPCValue _desc = LPCValueFactory.Create(str);
        element.AsMapping.Add("icon", _icon);
        element.AsMapping.Add("desc", _desc);
        result.AsArray.Add(element);
        
        element = LPCValueFactory.CreateMapping();
        _icon = LPCValueFactory.Create("money");
        str = string.Format(L.CALC_VIP_GIFT_DESC_2, 300000 );
        _desc = LPCValueFactory.Create(str);
        element.AsMapping.Add("icon", _icon);
        element.AsMapping.Add("desc", _desc);
        result.AsArray.Add(element);
        
        element = LPCValueFactory.CreateMapping();
        _icon = LPCValueFactory.Create("faith");
        str = string.Format(L.CALC_VIP_GIFT_DESC_4, 8000 );
        _desc = LPCValueFactory.Create(str);
        element.AsMapping.Add("icon", _icon);
        element.AsMapping.Add("desc", _desc);
        result.AsArray.Add(element);
        
        return result;
    }

    /// <summary>
    /// Tier 12 returns rep 1500, money 500000 and totem_chip 1000, followed by a "pitlord" entry
    /// whose description is the fixed DESC_12 text.
    /// </summary>
    private static  object CALC_VIP_GIFT_12( int level )
    {
        LPCValue result = LPCValueFactory.CreateArray();
        LPCValue element = LPCValueFactory.CreateMapping();
        LPCValue _icon = LPCValueFactory.Create("rep");
        string str;
        str = string.Format(L.CALC_VIP_GIFT_DESC_1, 1500 );
        LPCValue _desc = LPCValueFactory.Create(str);
        element.AsMapping.Add("icon", _icon);
        element.AsMapping.Add("desc", _desc);
        result.AsArray.Add(element);
        
        element = LPCValueFactory.CreateMapping();
        _icon = LPCValueFactory.Create("money");
        str = string.Format(L.CALC_VIP_GIFT_DESC_2, 500000 );
        _desc = LPCValueFactory.Create(str);
        element.AsMapping.Add("icon", _icon);
        element.AsMapping.Add("desc", _desc);
        result.AsArray.Add(element);
        
        element = LPCValueFactory.CreateMapping();
        _icon = LPCValueFactory.Create("totem_chip");
        str = string.Format( L.CALC_VIP_GIFT_DESC_6, 1000 );
        _desc = LPCValueFactory.Create(str);
        element.AsMapping.Add("icon", _icon);
        element.AsMapping.Add("desc", _desc);
        result.AsArray.Add(element);
        
        element = LPCValueFactory.CreateMapping();

        // Setting str before _icon does not affect the result, because both are read only when the
        // mapping is filled.
        str = L.CALC_VIP_GIFT_DESC_12;
        _icon = LPCValueFactory.Create("pitlord");
        _desc = LPCValueFactory.Create(str);
        element.AsMapping.Add("icon", _icon);
        element.AsMapping.Add("desc", _desc);
        result.AsArray.Add(element);
        
        return result;
    }

    /// <summary>
    /// Tier 13 returns three entries: rep 1000, money 300000 and lineage_point 10000.
    /// </summary>
    private static  object CALC_VIP_GIFT_13( int level )
    {
        LPCValue result = LPCValueFactory.CreateArray();
        LPCValue element = LPCValueFactory.CreateMapping();
        LPCValue _icon = LPCValueFactory.Create("rep");
        string str;
        str = string.Format(L.CALC_VIP_GIFT_DESC_1, 1000 );
        LPCValue _desc = LPCValueFactory.Create(str);
        element.AsMapping.Add("icon", _icon);
        element.AsMapping.Add("desc", _desc);
        result.AsArray.Add(element);
        
        element = LPCValueFactory.CreateMapping();
        _icon = LPCValueFactory.Create("money");
        str = string.Format(L.CALC_VIP_GIFT_DESC_2, 300000 );
        _desc = LPCValueFactory.Create(str);
        element.AsMapping.Add("icon", _icon);
        element.AsMapping.Add("desc", _desc);
        result.AsArray.Add(element);
        
        element = LPCValueFactory.CreateMapping();
        _icon = LPCValueFactory.Create("lineage_point");
        str = string.Format( L.CALC_VIP_GIFT_DESC_5, 10000 );
        _desc = LPCValueFactory.Create(str);
        element.AsMapping.Add("icon", _icon);
        element.AsMapping.Add("desc", _desc);
        result.AsArray.Add(element);
        
        return result;
    }

    /// <summary>
    /// Tier 14 is the same as tier 13 except that its third entry is faith 10000 instead of
    /// lineage_point.
    /// </summary>
    private static  object CALC_VIP_GIFT_14( int level )
    {
        LPCValue result = LPCValueFactory.CreateArray();
        LPCValue element = LPCValueFactory.CreateMapping();
        LPCValue _icon = LPCValueFactory.Create("rep");
        string str;
        str = string.Format(L.CALC_VIP_GIFT_DESC_1, 1000 );
        LPCValue _desc = LPCValueFactory.Create(str);
        element.AsMapping.Add("icon", _icon);
        element.AsMapping.Add("desc", _desc);
        result.AsArray.Add(element);
        
        element = LPCValueFactory.CreateMapping();
        _icon = LPCValueFactory.Create("money");
        str = string.Format(L.CALC_VIP_GIFT_DESC_2, 300000 );
        _desc = LPCValueFactory.Create(str);
        element.AsMapping.Add("icon", _icon);
        element.AsMapping.Add("desc", _desc);
        result.AsArray.Add(element);
        
        element = LPCValueFactory.CreateMapping();
        _icon = LPCValueFactory.Create("faith");
        str = string.Format(L.CALC_VIP_GIFT_DESC_4, 10000 );
        _desc = LPCValueFactory.Create(str);
        element.AsMapping.Add("icon", _icon);
        element.AsMapping.Add("desc", _desc);
        result.AsArray.Add(element);
        
        return result;
    }

    /// <summary>
    /// Tier 15 returns five entries: rep 5000, money 1000000 and faith 10000; a "behemoth" entry
    /// whose text carries a value computed from the current user's max HP; and a last integer-icon
    /// entry with the fixed DESC_19 text.
    /// </summary>
    private static  object CALC_VIP_GIFT_15( int level )
    {
        LPCValue result = LPCValueFactory.CreateArray();
        // The level behind the computed value is read at call time from the "level" attribute of
        // ME.user, so the text follows that user's current level. ME.user is dereferenced here, so
        // it has to be set before this method runs.
        int my_level = ME.user.QueryAttrib("level");
        // Formula<int> evaluates the formula named "CALC_LEVEL_MAX_HP" for that level and returns
        // an int, which is the only input to the calculation below.
        int max_hp = Formula<int>("CALC_LEVEL_MAX_HP", my_level );
        // The value is 2500 + 0.4 × max_hp, computed in float. For example, max_hp 10000 gives
        // 2500 + 4000 = 6500. Max_hp 1234 gives about 2993.6, which the (int) casts below truncate
        // to 2993. A float holds integers exactly only up to 16,777,216, so very large results may
        // be rounded before they are truncated.
        float blessing = 2500 + 0.4f * max_hp;
        LPCValue element = LPCValueFactory.CreateMapping();
        LPCValue _icon = LPCValueFactory.Create("rep");
        string str;
        str = string.Format(L.CALC_VIP_GIFT_DESC_1, 5000 );
        LPCValue _desc = LPCValueFactory.Create(str);
        element.AsMapping.Add("icon", _icon);
        element.AsMapping.Add("desc", _desc);
        result.AsArray.Add(element);
        
        element = LPCValueFactory.CreateMapping();
        _icon = LPCValueFactory.Create("money");
        str = string.Format(L.CALC_VIP_GIFT_DESC_2, 1000000 );
        _desc = LPCValueFactory.Create(str);
        element.AsMapping.Add("icon", _icon);
        element.AsMapping.Add("desc", _desc);
        result.AsArray.Add(element);
        
        element = LPCValueFactory.CreateMapping();
        _icon = LPCValueFactory.Create("faith");
        str = string.Format(L.CALC_VIP_GIFT_DESC_4, 10000 );
        _desc = LPCValueFactory.Create(str);
        element.AsMapping.Add("icon", _icon);
        element.AsMapping.Add("desc", _desc);
        result.AsArray.Add(element);
        
        element = LPCValueFactory.CreateMapping();
        _icon = LPCValueFactory.Create("behemoth");
        // The same truncated value is passed three times, so the template can show it at {0}, {1}
        // or {2}. An index of 3 or higher would throw FormatException. Each cast truncates toward
        // zero instead of rounding.
        str = string.Format(L.CALC_VIP_GIFT_DESC_17, (int)blessing ,(int)blessing,(int)blessing);
        _desc = LPCValueFactory.Create(str);
        element.AsMapping.Add("icon", _icon);
        element.AsMapping.Add("desc", _desc);
        result.AsArray.Add(element);
        
        element = LPCValueFactory.CreateMapping();
        str = L.CALC_VIP_GIFT_DESC_19;
        // This is the same integer icon as tier 10's last entry, paired here with the DESC_19
        // text.
        _icon = LPCValueFactory.Create(40745);
        _desc = LPCValueFactory.Create(str);
        element.AsMapping.Add("icon", _icon);
        element.AsMapping.Add("desc", _desc);
        result.AsArray.Add(element);
        
        return result;
    }

    /// <summary>
    /// Tier 16 returns a single entry: an integer icon with the fixed DESC_20 text and no amounts.
    /// </summary>
    private static  object CALC_VIP_GIFT_16( int level )
    {
        LPCValue result = LPCValueFactory.CreateArray();
        LPCValue element = LPCValueFactory.CreateMapping();
        string str = L.CALC_VIP_GIFT_DESC_20;
        LPCValue _icon = LPCValueFactory.Create(40720);
        LPCValue _desc = LPCValueFactory.Create(str);
        element.AsMapping.Add("icon", _icon);
        element.AsMapping.Add("desc", _desc);
        result.AsArray.Add(element);
        
        return result;
    }
    
    /// <summary>
    /// Tier 2 returns four entries: rep 200, money 200000, faith 2000 and lineage_point 2000.
    /// </summary>
    private static  object CALC_VIP_GIFT_2( int level )
    {
        LPCValue result = LPCValueFactory.CreateArray();
        LPCValue element = LPCValueFactory.CreateMapping();
        LPCValue _icon = LPCValueFactory.Create("rep");
        string str;
        str = string.Format(L.CALC_VIP_GIFT_DESC_1, 200 );
        LPCValue _desc = LPCValueFactory.Create(str);
        element.AsMapping.Add("icon", _icon);
        element.AsMapping.Add("desc", _desc);
        result.AsArray.Add(element);
        
        element = LPCValueFactory.CreateMapping();
        _icon = LPCValueFactory.Create("money");
        str = string.Format(L.CALC_VIP_GIFT_DESC_2, 200000 );
        _desc = LPCValueFactory.Create(str);
        element.AsMapping.Add("icon", _icon);
        element.AsMapping.Add("desc", _desc);
        result.AsArray.Add(element);
        
        element = LPCValueFactory.CreateMapping();
        _icon = LPCValueFactory.Create("faith");
        str = string.Format(L.CALC_VIP_GIFT_DESC_4, 2000 );
        _desc = LPCValueFactory.Create(str);
        element.AsMapping.Add("icon", _icon);
        element.AsMapping.Add("desc", _desc);
        result.AsArray.Add(element);
        
        element = LPCValueFactory.CreateMapping();
        _icon = LPCValueFactory.Create("lineage_point");
        str = string.Format( L.CALC_VIP_GIFT_DESC_5, 2000 );
        _desc = LPCValueFactory.Create(str);
        element.AsMapping.Add("icon", _icon);
        element.AsMapping.Add("desc", _desc);
        result.AsArray.Add(element);
        
        return result;
    }
    
    /// <summary>
    /// Tier 3 returns rep 300, money 200000 and totem_chip 200, followed by a "demonmaid" entry
    /// with the fixed DESC_10 text.
    /// </summary>
    private static  object CALC_VIP_GIFT_3( int level )
    {
        LPCValue result = LPCValueFactory.CreateArray();
        LPCValue element = LPCValueFactory.CreateMapping();
        LPCValue _icon = LPCValueFactory.Create("rep");
        string str;
        str = string.Format(L.CALC_VIP_GIFT_DESC_1, 300 );
        LPCValue _desc = LPCValueFactory.Create(str);
        element.AsMapping.Add("icon", _icon);
        element.AsMapping.Add("desc", _desc);
        result.AsArray.Add(element);
        
        element = LPCValueFactory.CreateMapping();
        _icon = LPCValueFactory.Create("money");
        str = string.Format(L.CALC_VIP_GIFT_DESC_2, 200000 );
        _desc = LPCValueFactory.Create(str);
        element.AsMapping.Add("icon", _icon);
        element.AsMapping.Add("desc", _desc);
        result.AsArray.Add(element);
        
        element = LPCValueFactory.CreateMapping();
        _icon = LPCValueFactory.Create("totem_chip");
        str = string.Format( L.CALC_VIP_GIFT_DESC_6, 200 );
        _desc = LPCValueFactory.Create(str);
        element.AsMapping.Add("icon", _icon);
        element.AsMapping.Add("desc", _desc);
        result.AsArray.Add(element);

        element = LPCValueFactory.CreateMapping();

        str = L.CALC_VIP_GIFT_DESC_10;
        _icon = LPCValueFactory.Create("demonmaid");
        _desc = LPCValueFactory.Create(str);
        element.AsMapping.Add("icon", _icon);
        element.AsMapping.Add("desc", _desc);
        result.AsArray.Add(element);
        
        return result;
    }

    /// <summary>
    /// Tier 4 returns rep 500, money 200000 and faith 2000, followed by a "balberith" entry whose
    /// text carries two values computed from the current user's max HP.
    /// </summary>
    private static  object CALC_VIP_GIFT_4( int level )
    {
        LPCValue result = LPCValueFactory.CreateArray();
        // As in tier 15, the level is read from ME.user and converted through CALC_LEVEL_MAX_HP.
        // Both computed values below come from this one max_hp.
        int my_level = ME.user.QueryAttrib("level");
        int max_hp = Formula<int>("CALC_LEVEL_MAX_HP", my_level );
        // blessing is 2500 + 0.6 × max_hp and blessing1 is 1500 + max_hp. For example, max_hp 5000
        // gives 5500 and 6500. Max_hp 1001 gives about 3100.6 and 2501, which the casts truncate
        // to 3100 and 2501. blessing1 becomes the larger value once max_hp exceeds 2500, the point
        // where 0.4 × max_hp passes 1000.
        float blessing = 2500 + 0.6f * max_hp;
        float blessing1 = 1500 + 1f * max_hp;
        LPCValue element = LPCValueFactory.CreateMapping();
        LPCValue _icon = LPCValueFactory.Create("rep");
        string str;
        str = string.Format(L.CALC_VIP_GIFT_DESC_1, 500 );
        LPCValue _desc = LPCValueFactory.Create(str);
        element.AsMapping.Add("icon", _icon);
        element.AsMapping.Add("desc", _desc);
        result.AsArray.Add(element);
        
        element = LPCValueFactory.CreateMapping();
        _icon = LPCValueFactory.Create("money");
        str = string.Format(L.CALC_VIP_GIFT_DESC_2, 200000 );
        _desc = LPCValueFactory.Create(str);
        element.AsMapping.Add("icon", _icon);
        element.AsMapping.Add("desc", _desc);
        result.AsArray.Add(element);
        
        element = LPCValueFactory.CreateMapping();
        _icon = LPCValueFactory.Create("faith");
        str = string.Format(L.CALC_VIP_GIFT_DESC_4, 2000 );
        _desc = LPCValueFactory.Create(str);
        element.AsMapping.Add("icon", _icon);
        element.AsMapping.Add("desc", _desc);
        result.AsArray.Add(element);
        
        element = LPCValueFactory.CreateMapping();
        _icon = LPCValueFactory.Create("balberith");
        // {0} receives blessing and {1} receives blessing1, both truncated. A template that refers
        // to {2} or higher would throw FormatException.
        str = string.Format(L.CALC_VIP_GIFT_DESC_13, (int)blessing ,(int)blessing1);
        _desc = LPCValueFactory.Create(str);
        element.AsMapping.Add("icon", _icon);
        element.AsMapping.Add("desc", _desc);
        result.AsArray.Add(element);
        
        return result;
    }

    /// <summary>
    /// Tier 5 returns rep 1000, money 300000, faith 5000 and lineage_point 5000, plus a last
    /// integer-icon entry with the fixed DESC_14 text.
    /// </summary>
    private static  object CALC_VIP_GIFT_5( int level )
    {
        LPCValue result = LPCValueFactory.CreateArray();
        LPCValue element = LPCValueFactory.CreateMapping();
        LPCValue _icon = LPCValueFactory.Create("rep");
        string str;
        str = string.Format(L.CALC_VIP_GIFT_DESC_1, 1000 );
        LPCValue _desc = LPCValueFactory.Create(str);
        element.AsMapping.Add("icon", _icon);
        element.AsMapping.Add("desc", _desc);
        result.AsArray.Add(element);
        
        element = LPCValueFactory.CreateMapping();
        _icon = LPCValueFactory.Create("money");
        str = string.Format(L.CALC_VIP_GIFT_DESC_2, 300000 );
        _desc = LPCValueFactory.Create(str);
        element.AsMapping.Add("icon", _icon);
        element.AsMapping.Add("desc", _desc);
        result.AsArray.Add(element);

        element = LPCValueFactory.CreateMapping();
        _icon = LPCValueFactory.Create("faith");
        str = string.Format(L.CALC_VIP_GIFT_DESC_4, 5000 );
        _desc = LPCValueFactory.Create(str);
        element.AsMapping.Add("icon", _icon);
        element.AsMapping.Add("desc", _desc);
        result.AsArray.Add(element);
        
        element = LPCValueFactory.CreateMapping();
        _icon = LPCValueFactory.Create("lineage_point");
        str = string.Format( L.CALC_VIP_GIFT_DESC_5, 5000 );
        _desc = LPCValueFactory.Create(str);
        element.AsMapping.Add("icon", _icon);
        element.AsMapping.Add("desc", _desc);
        result.AsArray.Add(element);
        
        element = LPCValueFactory.CreateMapping();

        str = L.CALC_VIP_GIFT_DESC_14;
        // This integer icon value differs from the one used in tiers 10 and 15.
        _icon = LPCValueFactory.Create(40743);
        _desc = LPCValueFactory.Create(str);
        element.AsMapping.Add("icon", _icon);
        element.AsMapping.Add("desc", _desc);
        result.AsArray.Add(element);
        
        return result;
    }

    /// <summary>
    /// Tier 6 returns rep 1000, money 300000 and totem_chip 500, followed by a "merchant" entry
    /// with the fixed DESC_11 text.
    /// </summary>
    private static  object CALC_VIP_GIFT_6( int level )
    {
        LPCValue result = LPCValueFactory.CreateArray();
        LPCValue element = LPCValueFactory.CreateMapping();
        LPCValue _icon = LPCValueFactory.Create("rep");
        string str;
        str = string.Format(L.CALC_VIP_GIFT_DESC_1, 1000 );
        LPCValue _desc = LPCValueFactory.Create(str);
        element.AsMapping.Add("icon", _icon);
        element.AsMapping.Add("desc", _desc);
        result.AsArray.Add(element);
        
        element = LPCValueFactory.CreateMapping();
        _icon = LPCValueFactory.Create("money");
        str = string.Format(L.CALC_VIP_GIFT_DESC_2, 300000 );
        _desc = LPCValueFactory.Create(str);
        element.AsMapping.Add("icon", _icon);
        element.AsMapping.Add("desc", _desc);
        result.AsArray.Add(element);
        
        element = LPCValueFactory.CreateMapping();
        _icon = LPCValueFactory.Create("totem_chip");
        str = string.Format( L.CALC_VIP_GIFT_DESC_6, 500 );
        _desc = LPCValueFactory.Create(str);
        element.AsMapping.Add("icon", _icon);
        element.AsMapping.Add("desc", _desc);
        result.AsArray.Add(element);
        
        element = LPCValueFactory.CreateMapping();

        str = L.CALC_VIP_GIFT_DESC_11;
        _icon = LPCValueFactory.Create("merchant");
        _desc = LPCValueFactory.Create(str);
        element.AsMapping.Add("icon", _icon);
        element.AsMapping.Add("desc", _desc);
        result.AsArray.Add(element);
        
        return result;
    }

    /// <summary>
    /// Tier 7 returns three entries: rep 500, money 200000 and bsp 2000. It is the only tier
    /// besides tier 1 that uses the "bsp" key.
    /// </summary>
    private static  object CALC_VIP_GIFT_7( int level )
    {
        LPCValue result = LPCValueFactory.CreateArray();
        LPCValue element = LPCValueFactory.CreateMapping();
        LPCValue _icon = LPCValueFactory.Create("rep");
        string str;
        str = string.Format(L.CALC_VIP_GIFT_DESC_1, 500 );
        LPCValue _desc = LPCValueFactory.Create(str);
        element.AsMapping.Add("icon", _icon);
        element.AsMapping.Add("desc", _desc);
        result.AsArray.Add(element);
        
        element = LPCValueFactory.CreateMapping();
        _icon = LPCValueFactory.Create("money");
        str = string.Format(L.CALC_VIP_GIFT_DESC_2, 200000 );
        _desc = LPCValueFactory.Create(str);
        element.AsMapping.Add("icon", _icon);
        element.AsMapping.Add("desc", _desc);
        result.AsArray.Add(element);
        
        element = LPCValueFactory.CreateMapping();
        _icon = LPCValueFactory.Create("bsp");
        str = string.Format( L.CALC_VIP_GIFT_DESC_3, 2000 );
        _desc = LPCValueFactory.Create(str);
        element.AsMapping.Add("icon", _icon);
        element.AsMapping.Add("desc", _desc);
        result.AsArray.Add(element);

        return result;
    }

    /// <summary>
    /// Tier 8 returns rep 1000, money 300000 and faith 5000, then a "lucifer" entry with the fixed
    /// DESC_16 text, then an integer-icon entry with DESC_15. The two fixed texts appear in that
    /// order, with DESC_16 first.
    /// </summary>
    private static  object CALC_VIP_GIFT_8( int level )
    {
        LPCValue result = LPCValueFactory.CreateArray();
        LPCValue element = LPCValueFactory.CreateMapping();
        LPCValue _icon = LPCValueFactory.Create("rep");
        string str;
        str = string.Format(L.CALC_VIP_GIFT_DESC_1, 1000 );
        LPCValue _desc = LPCValueFactory.Create(str);
        element.AsMapping.Add("icon", _icon);
        element.AsMapping.Add("desc", _desc);
        result.AsArray.Add(element);
        
        element = LPCValueFactory.CreateMapping();
        _icon = LPCValueFactory.Create("money");
        str = string.Format(L.CALC_VIP_GIFT_DESC_2, 300000 );
        _desc = LPCValueFactory.Create(str);
        element.AsMapping.Add("icon", _icon);
        element.AsMapping.Add("desc", _desc);
        result.AsArray.Add(element);
        
        element = LPCValueFactory.CreateMapping();
        _icon = LPCValueFactory.Create("faith");
        str = string.Format(L.CALC_VIP_GIFT_DESC_4, 5000 );
        _desc = LPCValueFactory.Create(str);
        element.AsMapping.Add("icon", _icon);
        element.AsMapping.Add("desc", _desc);
        result.AsArray.Add(element);
        
        element = LPCValueFactory.CreateMapping();
        _icon = LPCValueFactory.Create("lucifer");
        // Here _icon is set before str, the reverse of the other fixed-text entries. The order has
        // no effect, because both are read only when the mapping is filled.
        str = L.CALC_VIP_GIFT_DESC_16;
        _desc = LPCValueFactory.Create(str);
        element.AsMapping.Add("icon", _icon);
        element.AsMapping.Add("desc", _desc);
        result.AsArray.Add(element);
        
        element = LPCValueFactory.CreateMapping();
        str = L.CALC_VIP_GIFT_DESC_15;
        _icon = LPCValueFactory.Create(40718);
        _desc = LPCValueFactory.Create(str);
        element.AsMapping.Add("icon", _icon);
        element.AsMapping.Add("desc", _desc);
        result.AsArray.Add(element);
        
        return result;
    }

    /// <summary>
    /// Tier 9 returns three entries: rep 500, money 200000 and totem_chip 500.
    /// </summary>
    private static  object CALC_VIP_GIFT_9( int level )
    {
        LPCValue result = LPCValueFactory.CreateArray();
        LPCValue element = LPCValueFactory.CreateMapping();
        LPCValue _icon = LPCValueFactory.Create("rep");
        string str;
        str = string.Format(L.CALC_VIP_GIFT_DESC_1, 500 );
        LPCValue _desc = LPCValueFactory.Create(str);
        element.AsMapping.Add("icon", _icon);
        element.AsMapping.Add("desc", _desc);
        result.AsArray.Add(element);
        
        element = LPCValueFactory.CreateMapping();
        _icon = LPCValueFactory.Create("money");
        str = string.Format(L.CALC_VIP_GIFT_DESC_2, 200000 );
        _desc = LPCValueFactory.Create(str);
        element.AsMapping.Add("icon", _icon);
        element.AsMapping.Add("desc", _desc);
        result.AsArray.Add(element);
        
        element = LPCValueFactory.CreateMapping();
        _icon = LPCValueFactory.Create("totem_chip");
        str = string.Format( L.CALC_VIP_GIFT_DESC_6, 500 );
        _desc = LPCValueFactory.Create(str);
        element.AsMapping.Add("icon", _icon);
        element.AsMapping.Add("desc", _desc);
        result.AsArray.Add(element);

        return result;
    }
}
