/*
 * Builds the data for skill detail and reward screens and computes the numbers they show. Three
 * methods each return an array of mappings holding a "level" and a "prop" list for one skill,
 * scaled by the current skill level. A sign-in method returns an array of reward steps. The
 * remaining methods compute attack range, gamble and book costs, learn points, power and the user
 * level a skill level needs. Values come from the skill's dbase, attributes of ME.user, COST and
 * formulas called by name through Formula, and each result is returned boxed as object.
 */
using UnityEngine;
using Logic;
using Logic.LPC;

public partial class ScriptM
{
    /// <summary>
    /// Returns an array of level/prop mappings in display order. Regular nodes at levels 1, 6, 11,
    /// 16, 21, 26 and 31 pair an id with a value that grows with skill_level, or with "?" until
    /// that level is passed. Fixed five-int nodes at levels 10, 15, 20, 25 and 30 are held back in
    /// null_value and placed by the skill_level checks that follow. Trace for skill_level 12: the
    /// order is 1, 6, 11, 10, 15, 16, 20, 21, 25, 26, 30, 31, 35.
    /// </summary>
    static private object CALC_SHADOW_LORDS_PROP(int skill_level)
    {
        // Holds the fixed node that is still waiting to be placed. Each check appends it and
        // resets it to null, so it cannot be appended twice.
        LPCValue null_value = null;
        LPCValue nodes = LPCValueFactory.CreateArray();
        LPCArray arrNodes = nodes.AsArray;
        LPCValue prop_node = null;
        LPCValue node = null;

        prop_node = LPCValueFactory.CreateArray();
        node = LPCValueFactory.CreateMapping();

        prop_node.AsArray.Add(LPCValueFactory.Create(3));
        if (skill_level > 0)
        {
            // The value is skill_level times 60, with the level-1 threshold at 0. For skill_level
            // 3 this gives 180, and for 0 or below the node shows "?".
            prop_node.AsArray.Add(LPCValueFactory.Create((skill_level - 0) * 60));
        }
        else
        {
            prop_node.AsArray.Add(LPCValueFactory.Create("?"));
        }
        node.AsMapping.Add("level", LPCValueFactory.Create(1));
        node.AsMapping.Add("prop", prop_node);
        arrNodes.Add(node);

        prop_node = LPCValueFactory.CreateArray();
        node = LPCValueFactory.CreateMapping();
        prop_node.AsArray.Add(LPCValueFactory.Create(2977));
        if (skill_level > 5)
        {
            // Counts only the levels past 5. For skill_level 8 this gives (8 - 5) * 20 = 60, and
            // for skill_level 5 or below the node shows "?".
            prop_node.AsArray.Add(LPCValueFactory.Create((skill_level - 5) * 20));
        }
        else
        {
            prop_node.AsArray.Add(LPCValueFactory.Create("?"));
        }
        node.AsMapping.Add("level", LPCValueFactory.Create(6 + 0));
        node.AsMapping.Add("prop", prop_node);
        arrNodes.Add(node);

        prop_node = LPCValueFactory.CreateArray();
        node = LPCValueFactory.CreateMapping();
        prop_node.AsArray.Add(LPCValueFactory.Create(4693)); //du_yao
        prop_node.AsArray.Add(LPCValueFactory.Create(200));
        prop_node.AsArray.Add(LPCValueFactory.Create(22150)); //medicine leader
        prop_node.AsArray.Add(LPCValueFactory.Create(1));
        prop_node.AsArray.Add(LPCValueFactory.Create(1));
        node.AsMapping.Add("level", LPCValueFactory.Create(10 + 0));
        node.AsMapping.Add("prop", prop_node);
        // Not appended here. Where it lands depends on skill_level, checked before and after the
        // level-11 node is built.
        null_value = node;

        // Below skill level 11, the level-10 node goes ahead of the level-11 node. Otherwise it
        // stays pending for the check after level 11.
        if (skill_level < 11 && null_value != null)
        {
            arrNodes.Add(null_value);
            null_value = null;
        }

        prop_node = LPCValueFactory.CreateArray();
        node = LPCValueFactory.CreateMapping();
        prop_node.AsArray.Add(LPCValueFactory.Create(2768)); //zishang_num, 2768
        if (skill_level > 10)
        {
            prop_node.AsArray.Add(LPCValueFactory.Create((skill_level - 10) * 30));
        }
        else
        {
            prop_node.AsArray.Add(LPCValueFactory.Create("?"));
        }
        node.AsMapping.Add("level", LPCValueFactory.Create(11 + 0));
        node.AsMapping.Add("prop", prop_node);
        arrNodes.Add(node);

        // For skill_level 11 through 14, the pending level-10 node lands after the level-11 node.
        // At 15 or above it is still pending when null_value is overwritten below, so it is left
        // out of the result.
        if (skill_level < 15 && null_value != null)
        {
            arrNodes.Add(null_value);
            null_value = null;
        }

        prop_node = LPCValueFactory.CreateArray();
        node = LPCValueFactory.CreateMapping();
        prop_node.AsArray.Add(LPCValueFactory.Create(4693)); //du_yao
        prop_node.AsArray.Add(LPCValueFactory.Create(200));
        prop_node.AsArray.Add(LPCValueFactory.Create(22150)); //medicine leader
        prop_node.AsArray.Add(LPCValueFactory.Create(1));
        prop_node.AsArray.Add(LPCValueFactory.Create(2));
        node.AsMapping.Add("level", LPCValueFactory.Create(15 + 0));
        node.AsMapping.Add("prop", prop_node);
        // Replaces any node still pending. Each fixed node therefore survives only until the next
        // fixed node is built, unless skill_level placed it first.
        null_value = node;

        if (skill_level < 16 && null_value != null)
        {
            arrNodes.Add(null_value);
            null_value = null;
        }

        prop_node = LPCValueFactory.CreateArray();
        node = LPCValueFactory.CreateMapping();
        prop_node.AsArray.Add(LPCValueFactory.Create(10));
        if (skill_level > 15)
        {
            prop_node.AsArray.Add(LPCValueFactory.Create((skill_level - 15) * 30));
        }
        else
        {
            prop_node.AsArray.Add(LPCValueFactory.Create("?"));
        }
        node.AsMapping.Add("level", LPCValueFactory.Create(16 + 0));
        node.AsMapping.Add("prop", prop_node);
        arrNodes.Add(node);

        // For skill_level 16 through 19, the level-15 node follows the level-16 node. For
        // skill_level 17 the order runs 1, 6, 11, 16, 15, 20 and so on.
        if (skill_level < 20 && null_value != null)
        {
            arrNodes.Add(null_value);
            null_value = null;
        }

        prop_node = LPCValueFactory.CreateArray();
        node = LPCValueFactory.CreateMapping();
        prop_node.AsArray.Add(LPCValueFactory.Create(4693)); //du_yao
        prop_node.AsArray.Add(LPCValueFactory.Create(200));
        prop_node.AsArray.Add(LPCValueFactory.Create(22150)); //medicine leader
        prop_node.AsArray.Add(LPCValueFactory.Create(1));
        prop_node.AsArray.Add(LPCValueFactory.Create(3));
        node.AsMapping.Add("level", LPCValueFactory.Create(20 + 0));
        node.AsMapping.Add("prop", prop_node);
        null_value = node;

        if (skill_level < 21 && null_value != null)
        {
            arrNodes.Add(null_value);
            null_value = null;
        }

        prop_node = LPCValueFactory.CreateArray();
        node = LPCValueFactory.CreateMapping();
        prop_node.AsArray.Add(LPCValueFactory.Create(2796)); //judu_xinmo_num, 2796
        if (skill_level > 20)
        {
            prop_node.AsArray.Add(LPCValueFactory.Create((skill_level - 20) * 30));
        }
        else
        {
            prop_node.AsArray.Add(LPCValueFactory.Create("?"));
        }
        node.AsMapping.Add("level", LPCValueFactory.Create(21 + 0));
        node.AsMapping.Add("prop", prop_node);
        arrNodes.Add(node);

        if (skill_level < 25 && null_value != null)
        {
            arrNodes.Add(null_value);
            null_value = null;
        }

        prop_node = LPCValueFactory.CreateArray();
        node = LPCValueFactory.CreateMapping();
        prop_node.AsArray.Add(LPCValueFactory.Create(4693)); //du_yao
        prop_node.AsArray.Add(LPCValueFactory.Create(200));
        prop_node.AsArray.Add(LPCValueFactory.Create(22150)); //medicine leader
        prop_node.AsArray.Add(LPCValueFactory.Create(1));
        prop_node.AsArray.Add(LPCValueFactory.Create(4));
        node.AsMapping.Add("level", LPCValueFactory.Create(25 + 0));
        node.AsMapping.Add("prop", prop_node);
        null_value = node;

        if (skill_level < 26 && null_value != null)
        {
            arrNodes.Add(null_value);
            null_value = null;
        }

        prop_node = LPCValueFactory.CreateArray();
        node = LPCValueFactory.CreateMapping();
        prop_node.AsArray.Add(LPCValueFactory.Create(3));
        if (skill_level > 25)
        {
            // Same multiplier of 60 as the level-1 node, counted from level 25. For skill_level 27
            // this gives 120.
            prop_node.AsArray.Add(LPCValueFactory.Create((skill_level - 25) * 60));
        }
        else
        {
            prop_node.AsArray.Add(LPCValueFactory.Create("?"));
        }
        node.AsMapping.Add("level", LPCValueFactory.Create(26 + 0));
        node.AsMapping.Add("prop", prop_node);
        arrNodes.Add(node);

        if (skill_level < 30 && null_value != null)
        {
            arrNodes.Add(null_value);
            null_value = null;
        }

        prop_node = LPCValueFactory.CreateArray();
        node = LPCValueFactory.CreateMapping();
        prop_node.AsArray.Add(LPCValueFactory.Create(4693)); //du_yao
        prop_node.AsArray.Add(LPCValueFactory.Create(200));
        prop_node.AsArray.Add(LPCValueFactory.Create(22150)); //medicine leader
        prop_node.AsArray.Add(LPCValueFactory.Create(1));
        prop_node.AsArray.Add(LPCValueFactory.Create(5));
        node.AsMapping.Add("level", LPCValueFactory.Create(30 + 0));
        node.AsMapping.Add("prop", prop_node);
        null_value = node;

        if (skill_level < 31 && null_value != null)
        {
            arrNodes.Add(null_value);
            null_value = null;
        }

        prop_node = LPCValueFactory.CreateArray();
        node = LPCValueFactory.CreateMapping();
        prop_node.AsArray.Add(LPCValueFactory.Create(2977));
        if (skill_level > 30)
        {
            // For skill_level 33 this gives (33 - 30) * 40 = 120.
            prop_node.AsArray.Add(LPCValueFactory.Create((skill_level - 30) * 40));
        }
        else
        {
            prop_node.AsArray.Add(LPCValueFactory.Create("?"));
        }
        node.AsMapping.Add("level", LPCValueFactory.Create(31 + 0));
        node.AsMapping.Add("prop", prop_node);
        arrNodes.Add(node);

        // For skill_level 31 through 34, the level-30 node follows the level-31 node. At 35 or
        // above it is never appended, because nothing reads null_value after the level-35 node.
        if (skill_level < 35 && null_value != null)
        {
            arrNodes.Add(null_value);
            null_value = null;
        }

        prop_node = LPCValueFactory.CreateArray();
        node = LPCValueFactory.CreateMapping();
        prop_node.AsArray.Add(LPCValueFactory.Create(4693)); //du_yao
        prop_node.AsArray.Add(LPCValueFactory.Create(200));
        prop_node.AsArray.Add(LPCValueFactory.Create(22150)); //medicine leader
        prop_node.AsArray.Add(LPCValueFactory.Create(1));
        prop_node.AsArray.Add(LPCValueFactory.Create(6));
        node.AsMapping.Add("level", LPCValueFactory.Create(35 + 0));
        node.AsMapping.Add("prop", prop_node);
        // The last fixed node is appended with no pending step, so it is present for every
        // skill_level.
        arrNodes.Add(node);

        return nodes;
    }

    /// <summary>
    /// Uses the same deferred placement as CALC_SHADOW_LORDS_PROP but ends at level 20. Regular
    /// nodes sit at levels 1, 6, 11 and 16, and fixed nodes at 10, 15 and 20. For skill_level 13
    /// the order is 1, 6, 11, 10, 15, 16, 20.
    /// </summary>
    static private object CALC_SHADOW_SAGE_PROP(int skill_level)
    {
        LPCValue null_value = null;
        LPCValue nodes = LPCValueFactory.CreateArray();
        LPCArray arrNodes = nodes.AsArray;
        LPCValue prop_node = null;
        LPCValue node = null;

        prop_node = LPCValueFactory.CreateArray();
        node = LPCValueFactory.CreateMapping();
        prop_node.AsArray.Add(LPCValueFactory.Create(2768));
        if (skill_level > 0)
        {
            // For skill_level 4 this gives 120.
            prop_node.AsArray.Add(LPCValueFactory.Create((skill_level - 0) * 30));
        }
        else
        {
            prop_node.AsArray.Add(LPCValueFactory.Create("?"));
        }
        node.AsMapping.Add("level", LPCValueFactory.Create(1));
        node.AsMapping.Add("prop", prop_node);
        arrNodes.Add(node);

        prop_node = LPCValueFactory.CreateArray();
        node = LPCValueFactory.CreateMapping();
        prop_node.AsArray.Add(LPCValueFactory.Create(26));
        if (skill_level > 5)
        {
            prop_node.AsArray.Add(LPCValueFactory.Create((skill_level - 5) * 30));
        }
        else
        {
            prop_node.AsArray.Add(LPCValueFactory.Create("?"));
        }
        node.AsMapping.Add("level", LPCValueFactory.Create(6));
        node.AsMapping.Add("prop", prop_node);
        arrNodes.Add(node);

        prop_node = LPCValueFactory.CreateArray();
        node = LPCValueFactory.CreateMapping();
        prop_node.AsArray.Add(LPCValueFactory.Create(4693)); //du_yao
        prop_node.AsArray.Add(LPCValueFactory.Create(200));
        prop_node.AsArray.Add(LPCValueFactory.Create(22068)); //math leader
        prop_node.AsArray.Add(LPCValueFactory.Create(1));
        prop_node.AsArray.Add(LPCValueFactory.Create(1));
        node.AsMapping.Add("level", LPCValueFactory.Create(10));
        node.AsMapping.Add("prop", prop_node);
        null_value = node;

        if (skill_level < 11 && null_value != null)
        {
            arrNodes.Add(null_value);
            null_value = null;
        }

        prop_node = LPCValueFactory.CreateArray();
        node = LPCValueFactory.CreateMapping();
        prop_node.AsArray.Add(LPCValueFactory.Create(2981));
        if (skill_level > 10)
        {
            prop_node.AsArray.Add(LPCValueFactory.Create((skill_level - 10) * 30));
        }
        else
        {
            prop_node.AsArray.Add(LPCValueFactory.Create("?"));
        }
        node.AsMapping.Add("level", LPCValueFactory.Create(11));
        node.AsMapping.Add("prop", prop_node);
        arrNodes.Add(node);

        if (skill_level < 15 && null_value != null)
        {
            arrNodes.Add(null_value);
            null_value = null;
        }

        prop_node = LPCValueFactory.CreateArray();
        node = LPCValueFactory.CreateMapping();
        prop_node.AsArray.Add(LPCValueFactory.Create(4693)); //du_yao
        prop_node.AsArray.Add(LPCValueFactory.Create(200));
        prop_node.AsArray.Add(LPCValueFactory.Create(22068)); //math leader
        prop_node.AsArray.Add(LPCValueFactory.Create(1));
        prop_node.AsArray.Add(LPCValueFactory.Create(2));
        node.AsMapping.Add("level", LPCValueFactory.Create(15));
        node.AsMapping.Add("prop", prop_node);
        null_value = node;

        if (skill_level < 16 && null_value != null)
        {
            arrNodes.Add(null_value);
            null_value = null;
        }

        prop_node = LPCValueFactory.CreateArray();
        node = LPCValueFactory.CreateMapping();
        prop_node.AsArray.Add(LPCValueFactory.Create(2788));
        if (skill_level > 15)
        {
            // This node grows by 20 a level instead of 30. For skill_level 18 it gives (18 - 15) *
            // 20 = 60.
            prop_node.AsArray.Add(LPCValueFactory.Create((skill_level - 15) * 20));
        }
        else
        {
            prop_node.AsArray.Add(LPCValueFactory.Create("?"));
        }
        node.AsMapping.Add("level", LPCValueFactory.Create(16));
        node.AsMapping.Add("prop", prop_node);
        arrNodes.Add(node);

        // Reached only with a pending level-15 node when skill_level is 16 or above. For 16
        // through 19 that node lands after the level-16 node. At 20 or above it is overwritten
        // nowhere else but is also never appended, so it is left out.
        if (skill_level < 20 && null_value != null)
        {
            arrNodes.Add(null_value);
            null_value = null;
        }

        prop_node = LPCValueFactory.CreateArray();
        node = LPCValueFactory.CreateMapping();
        prop_node.AsArray.Add(LPCValueFactory.Create(4693)); //du_yao
        prop_node.AsArray.Add(LPCValueFactory.Create(200));
        prop_node.AsArray.Add(LPCValueFactory.Create(22068)); //math leader
        prop_node.AsArray.Add(LPCValueFactory.Create(1));
        prop_node.AsArray.Add(LPCValueFactory.Create(3));
        node.AsMapping.Add("level", LPCValueFactory.Create(20));
        node.AsMapping.Add("prop", prop_node);
        // The level-20 fixed node is appended directly, so it closes every result.
        arrNodes.Add(node);

        return nodes;
    }

    /// <summary>
    /// Same layout and deferred placement as CALC_SHADOW_SAGE_PROP, with different ids and
    /// multipliers. The multipliers are 60 at level 1, 30 at levels 6 and 16, and 15 at level 11.
    /// </summary>
    static private object CALC_SHAMAN_PROP(int skill_level)
    {
        LPCValue null_value = null;
        LPCValue nodes = LPCValueFactory.CreateArray();
        LPCArray arrNodes = nodes.AsArray;
        LPCValue prop_node = null;
        LPCValue node = null;

        prop_node = LPCValueFactory.CreateArray();
        node = LPCValueFactory.CreateMapping();
        prop_node.AsArray.Add(LPCValueFactory.Create(4));
        if (skill_level > 0)
        {
            prop_node.AsArray.Add(LPCValueFactory.Create((skill_level - 0) * 60));
        }
        else
        {
            prop_node.AsArray.Add(LPCValueFactory.Create("?"));
        }
        node.AsMapping.Add("level", LPCValueFactory.Create(1));
        node.AsMapping.Add("prop", prop_node);
        arrNodes.Add(node);

        prop_node = LPCValueFactory.CreateArray();
        node = LPCValueFactory.CreateMapping();
        prop_node.AsArray.Add(LPCValueFactory.Create(2768)); //zishang_ nums, 2768
        if (skill_level > 5)
        {
            prop_node.AsArray.Add(LPCValueFactory.Create((skill_level - 5) * 30));
        }
        else
        {
            prop_node.AsArray.Add(LPCValueFactory.Create("?"));
        }
        node.AsMapping.Add("level", LPCValueFactory.Create(6));
        node.AsMapping.Add("prop", prop_node);
        arrNodes.Add(node);

        prop_node = LPCValueFactory.CreateArray();
        node = LPCValueFactory.CreateMapping();
        prop_node.AsArray.Add(LPCValueFactory.Create(4693)); //du_yao
        prop_node.AsArray.Add(LPCValueFactory.Create(200));
        prop_node.AsArray.Add(LPCValueFactory.Create(22040)); //medicine
        prop_node.AsArray.Add(LPCValueFactory.Create(1));
        prop_node.AsArray.Add(LPCValueFactory.Create(1));
        node.AsMapping.Add("level", LPCValueFactory.Create(10));
        node.AsMapping.Add("prop", prop_node);
        null_value = node;

        if (skill_level < 11 && null_value != null)
        {
            arrNodes.Add(null_value);
            null_value = null;
        }

        prop_node = LPCValueFactory.CreateArray();
        node = LPCValueFactory.CreateMapping();
        prop_node.AsArray.Add(LPCValueFactory.Create(2977));
        if (skill_level > 10)
        {
            // For skill_level 14 this gives (14 - 10) * 15 = 60.
            prop_node.AsArray.Add(LPCValueFactory.Create((skill_level - 10) * 15));
        }
        else
        {
            prop_node.AsArray.Add(LPCValueFactory.Create("?"));
        }
        node.AsMapping.Add("level", LPCValueFactory.Create(11));
        node.AsMapping.Add("prop", prop_node);
        arrNodes.Add(node);

        if (skill_level < 15 && null_value != null)
        {
            arrNodes.Add(null_value);
            null_value = null;
        }

        prop_node = LPCValueFactory.CreateArray();
        node = LPCValueFactory.CreateMapping();
        prop_node.AsArray.Add(LPCValueFactory.Create(4693)); //du_yao
        prop_node.AsArray.Add(LPCValueFactory.Create(200));
        prop_node.AsArray.Add(LPCValueFactory.Create(22040)); //medicine
        prop_node.AsArray.Add(LPCValueFactory.Create(1));
        prop_node.AsArray.Add(LPCValueFactory.Create(2));
        node.AsMapping.Add("level", LPCValueFactory.Create(15));
        node.AsMapping.Add("prop", prop_node);
        null_value = node;

        if (skill_level < 16 && null_value != null)
        {
            arrNodes.Add(null_value);
            null_value = null;
        }

        prop_node = LPCValueFactory.CreateArray();
        node = LPCValueFactory.CreateMapping();
        prop_node.AsArray.Add(LPCValueFactory.Create(26));
        if (skill_level > 15)
        {
            prop_node.AsArray.Add(LPCValueFactory.Create((skill_level - 15) * 30));
        }
        else
        {
            prop_node.AsArray.Add(LPCValueFactory.Create("?"));
        }
        node.AsMapping.Add("level", LPCValueFactory.Create(16));
        node.AsMapping.Add("prop", prop_node);
        arrNodes.Add(node);

        // With skill_level 16 through 19, the level-15 node follows the level-16 node. Below 16 it
        // was already placed ahead of level 16.
        if (skill_level < 20 && null_value != null)
        {
            arrNodes.Add(null_value);
            null_value = null;
        }

        prop_node = LPCValueFactory.CreateArray();
        node = LPCValueFactory.CreateMapping();
        prop_node.AsArray.Add(LPCValueFactory.Create(4693)); //du_yao
        prop_node.AsArray.Add(LPCValueFactory.Create(200));
        prop_node.AsArray.Add(LPCValueFactory.Create(22040)); //medicine
        prop_node.AsArray.Add(LPCValueFactory.Create(1));
        prop_node.AsArray.Add(LPCValueFactory.Create(3));
        node.AsMapping.Add("level", LPCValueFactory.Create(20));
        node.AsMapping.Add("prop", prop_node);
        arrNodes.Add(node);

        return nodes;
    }

    /// <summary>
    /// Returns the sign-in reward steps as mappings of step, type, icon and desc. The steps are 2,
    /// 3, 5, 7, 15 and 30, in that order. Only the step 2 and step 15 descriptions depend on the
    /// user, through their silver amounts.
    /// </summary>
    static private object CALC_SIGN_IN_REWARD()
    {
        LPCValue nodes = LPCValueFactory.CreateArray();

        string desc1 = string.Empty;

        int me_level = ME.user.QueryAttrib("level"); //用户等级

        // Both silver amounts below scale with this value. Example: max_hp 1000 gives 2000 + 1600
        // = 3600 for the first amount and 1500 + 400 = 1900 for the second.
        int max_hp = Formula<int>("CALC_LEVEL_MAX_HP", me_level); //最大气血

        //"获得%d银两" =  2000 + max_hp * 80.0 / 50
        float reward_gin_amt = 2000 + max_hp * 1.6f;

        //"获得%d银两" =  1500 + max_hp * 20.0 / 50
        float reward_gin_amt2 = 1500 + max_hp * 0.4f;

        desc1 += L.CALC_SIGN_IN_REWARD_1;
        desc1 += L.CALC_SIGN_IN_REWARD_2;
        desc1 += L.CALC_SIGN_IN_REWARD_3;

        desc1 += L.CALC_SIGN_IN_REWARD_4;
        // The cast truncates the float, so 3600.8 is shown as 3600. The format string at index 5
        // must take one integer argument.
        desc1 += string.Format(L.CALC_SIGN_IN_REWARD_5, (int)reward_gin_amt);
        desc1 += L.CALC_SIGN_IN_REWARD_6;

        desc1 += L.CALC_SIGN_IN_REWARD_7;
        desc1 += L.CALC_SIGN_IN_REWARD_8;

        LPCValue node = LPCValueFactory.CreateMapping();
        // Each node gets a fresh mapping. Reusing the previous node object would make the earlier
        // array entry change along with the new one.
        node.AsMapping.Add("step", LPCValueFactory.Create(2));
        node.AsMapping.Add("type", LPCValueFactory.Create("item"));
        node.AsMapping.Add("icon", LPCValueFactory.Create("baal"));
        node.AsMapping.Add("desc", LPCValueFactory.Create(desc1));
        nodes.AsArray.Add(node);

        node = LPCValueFactory.CreateMapping();
        node.AsMapping.Add("step", LPCValueFactory.Create(3));
        node.AsMapping.Add("type", LPCValueFactory.Create("item"));
        node.AsMapping.Add("icon", LPCValueFactory.Create("gem"));
        node.AsMapping.Add("desc", LPCValueFactory.Create(L.CALC_SIGN_IN_REWARD_9));
        nodes.AsArray.Add(node);

        node = LPCValueFactory.CreateMapping();
        node.AsMapping.Add("step", LPCValueFactory.Create(5));
        node.AsMapping.Add("type", LPCValueFactory.Create("item"));
        node.AsMapping.Add("icon", LPCValueFactory.Create("rep"));
        node.AsMapping.Add("desc", LPCValueFactory.Create(L.CALC_SIGN_IN_REWARD_10));
        nodes.AsArray.Add(node);

        node = LPCValueFactory.CreateMapping();
        node.AsMapping.Add("step", LPCValueFactory.Create(7));
        node.AsMapping.Add("type", LPCValueFactory.Create("item"));
        node.AsMapping.Add("icon", LPCValueFactory.Create("gem"));
        node.AsMapping.Add("desc", LPCValueFactory.Create(L.CALC_SIGN_IN_REWARD_11));
        nodes.AsArray.Add(node);

        string desc2 = string.Empty;

        desc2 += L.CALC_SIGN_IN_REWARD_12;
        desc2 += L.CALC_SIGN_IN_REWARD_13;
        desc2 += L.CALC_SIGN_IN_REWARD_14;

        desc2 += L.CALC_SIGN_IN_REWARD_15;
        // The second amount appears only in the step-15 description. Its format string must also
        // take one integer argument.
        desc2 += string.Format(L.CALC_SIGN_IN_REWARD_16, (int)reward_gin_amt2);
        desc2 += L.CALC_SIGN_IN_REWARD_17;

        node = LPCValueFactory.CreateMapping();
        node.AsMapping.Add("step", LPCValueFactory.Create(15));
        node.AsMapping.Add("type", LPCValueFactory.Create("item"));
        node.AsMapping.Add("icon", LPCValueFactory.Create("mastema"));
        node.AsMapping.Add("desc", LPCValueFactory.Create(desc2));
        nodes.AsArray.Add(node);

        node = LPCValueFactory.CreateMapping();
        node.AsMapping.Add("step", LPCValueFactory.Create(30));
        node.AsMapping.Add("type", LPCValueFactory.Create("item"));
        node.AsMapping.Add("icon", LPCValueFactory.Create("rep"));
        node.AsMapping.Add("desc", LPCValueFactory.Create(L.CALC_SIGN_IN_REWARD_18));
        nodes.AsArray.Add(node);

        return nodes;
    }

    //skill_id: 技能编码, skill_level: 技能等级
    //攻击范围= i, 如果： select_num < skill_level（第i个数）
    static private object CALC_SKILL_ATTACK_RANGE(int skill_id, int skill_level)
    {
        // The returned index depends on the order of the select_num thresholds in the skill's
        // data.
        Dbase skill_dbase = SkillM.GetSkillInfo(skill_id);

        // A missing select_num, or one that is not an array, yields 0.
        LPCValue select_num = skill_dbase.Query("select_num");
        if (select_num == null || !select_num.IsArray)
        {// 攻击范围为单体
            return 0;
        }

        int i = 0;
        // Counts the leading thresholds that are at most skill_level and stops at the first one
        // that is larger. For select_num [1, 5, 10] and skill_level 6 this returns 2. If
        // skill_level is 10 or more it returns 3, the array length.
        while (i < select_num.AsArray.Count && select_num.AsArray[i].AsInt <= skill_level)
        {
            i++;
        }

        return i;
    }

    //掷骰技能价格
    static private object CALC_SKILL_BOOK_GAMBLE_GEM_COST()
    {
        // The stored count is of gambles already made, so the first gamble asks COST for the price
        // at 1.
        int gamble_times = ME.user.QueryAttrib("book_gamble_gem") + 1; //+ 1代表当次的，从1开始
        return COST.GetSkillBookGambleGemCost(gamble_times);
    }

    //掷骰技能价格
    static private object CALC_SKILL_BOOK_GAMBLE_MONEY_COST()
    {
        // Uses a separate counter from the gem gamble, so the two prices rise independently.
        int gamble_times = ME.user.QueryAttrib("book_gamble_normal") + 1; //+ 1代表当次的，从1开始
        return COST.GetSkillBookGambleMoneyCost(gamble_times);
    }

    //技能书学习点
    static private object CALC_SKILL_BOOK_PRICE(int layerNum)
    {
        return COST.GetLearnPointsLibrarySkillCost(layerNum);
    }

    //分解可以获得的技能学习点
    static private object CALC_SKILL_LEARN_POINT_BY_DECOMPOSE(int bookLevel)
    {
        // Only book levels 1 to 4 have their own values. Level 5 and every other value, including
        // 0 and negatives, return 720.
        if (bookLevel == 1)
            return 72;
        else if (bookLevel == 2)
            return 120;
        else if (bookLevel == 3)
            return 360;
        else if (bookLevel == 4)
            return 540;
        else if (bookLevel == 5)
            return 720;
        else
            return 720;
    }

    static private object CALC_SKILL_POWER(int skill_level, LPCArray expect_power)
    {
        // Integer arithmetic applies the multiply, then the divide by 100, then the add, so the
        // division truncates. Example: base 100, change 50 and skill_level 3 give coefficient 60,
        // then 50 * 60 / 100 = 30, for a power of 130. expect_power needs at least four elements.
        int power = expect_power[2].AsInt +         //base power
                        expect_power[3].AsInt *     //power change
                        Formula<int>("CALC_SKILL_POWER_CO", skill_level) / 100;

        return power;
    }

    //随技能等级成长
    static private object CALC_SKILL_POWER_CO(int skill_level)
    {
        // Linear in skill_level: level 5 gives 100 and level 0 gives 0. The float is truncated
        // back to int.
        float point = 20 * skill_level;

        return (int)point;
    }

    //随技能等级成长的主系数
    static private object CALC_SKILL_POWER_CO_MAIN(int skill_level)
    {
        // The ranges do not overlap, so at most one branch assigns. Skill levels outside 1 to 10
        // keep the 0 start value, and level 6, for example, gives 100.
        int point = 0;

        if (skill_level >= 1 && skill_level <= 4)
            point = 0;
        if (skill_level >= 5 && skill_level <= 6)
            point = 100;
        if (skill_level >= 7 && skill_level <= 8)
            point = 200;
        if (skill_level >= 9 && skill_level <= 10)
            point = 300;

        return point;
    }

    //技能升级 需要的用户等级
    static private object CALC_SKILL_REQUIRE_USER_LEVEL(Dbase skill_dbase, int skill_level)
    {
        string attrib = string.Empty;
        LPCValue attrib_value = skill_dbase.Query("attrib");
        if (attrib_value != null && attrib_value.IsArray)
        {
            // Only the first entry of the attrib array is compared below. A missing or non-array
            // attrib leaves attrib as string.Empty.
            attrib = attrib_value.AsArray[0].AsString;
        }

        // Rank defaults to 0, which adds nothing, the same as rank 1.
        int rank = skill_dbase.Query("rank", 0);

        int require_user_level = 0;
        // Skill levels 1 to 3, or a first attrib equal to that localized string, use the
        // 3-per-level rule. Example: skill_level 3 at rank 2 gives 3 * 3 - 3 + 9 = 15.
        if (skill_level < 4 ||
            attrib == L.CALC_SKILL_REQUIRE_USER_LEVEL_1)
        {
            require_user_level = skill_level * 3 - 3;
            if (rank > 1)
            {
                require_user_level += (rank - 1) * 9;
            }
        }
        else
        {
            // At skill level 4 or above with any other attrib, the base is a flat 6 whatever the
            // skill level. Skill_level 7 at rank 3 gives 6 + 18 = 24.
            require_user_level = 4 + 2;
            if (rank > 1)
            {
                require_user_level += (rank - 1) * 9;
            }
        }

        // Lifts results of 0 or below to 1, so skill level 1 at rank 0 or 1 requires level 1. Then
        // caps at 57.
        require_user_level = require_user_level <= 0 ? 1 : require_user_level;
        require_user_level = require_user_level > 57 ? 57 : require_user_level;

        return require_user_level;
    }

    //技能等级对应的用户等级
    // The user level a skill level stands for, by the rule CALC_SKILL_REQUIRE_USER_LEVEL ties the
    // two with (3 levels a skill level, 9 a rank above 1, within 1..57); that formula's flat rule
    // for other attribs above skill level 3 needs the skill's dbase, which the callers do not pass.
    static private object CALC_USER_LEVEL_BY_SKILL(int skill_level, int rank)
    {
        int user_level = skill_level * 3 - 3;
        if (rank > 1)
        {
            user_level += (rank - 1) * 9;
        }
        // Mathf.Clamp gives the same bounds as the two ternaries in CALC_SKILL_REQUIRE_USER_LEVEL.
        // Skill_level 25 at rank 3 gives 72 + 18 = 90, which is clamped to 57.
        return Mathf.Clamp(user_level, 1, 57);
    }
}
