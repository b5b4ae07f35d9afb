/*
 * Computes, for one skill level, an LPC array of mappings, each holding a "prop" array of
 * [property id, amount] and a "level" number. The array starts with every bonus the skill level
 * has already reached, each tagged with the fixed level at which that bonus first appears. Preview
 * entries for upcoming tiers follow, each tagged with the next tier's level and carrying only the
 * amount that tier adds. The first eight bonus kinds compete through _float_skill for a single
 * preview, the lowest next level. The last three kinds put their previews straight into
 * _float_skill_list, and all previews are sorted by level and read back from _float_skill_map.
 */
using System;
using System.Collections.Generic;
using System.IO;
using static Logic.Skill;
using Logic.LPC;

/// <summary>
/// 辅助脚本
/// </summary>
public partial class ScriptM
{
    #region 技能 prop 描述

    /// <summary>
    /// A skill_level from 0 through 30 keeps every table index in range; at 31 the first preview
    /// table is read at index 8, past its eight entries, and throws IndexOutOfRangeException.
    /// </summary>
    static private object EX_SKILLS_PROP_DIE_FEVER(int skill_level)
    {
        // Holds the lowest next-tier level offered so far by the first eight kinds; int.MaxValue
        // means none yet, so the first eligible candidate always passes the < test.
        int _float_skill = int.MaxValue;
        // Preview levels to emit; the last three kinds add theirs here directly, and the contest
        // winner is added after all blocks have run.
        List<int> _float_skill_list = new List<int>();
        // Preview entries keyed by level. Keys cannot collide, because each kind's preview levels
        // fall on their own offsets (1, 6, 11… versus 2, 22 versus 5, 15, 25 and so on), so
        // Dictionary.Add does not throw here.
        Dictionary<int, LPCValue> _float_skill_map = new Dictionary<int, LPCValue>();

        // Current bonuses are appended in the fixed block order below, before any preview.
        LPCValue result = LPCValueFactory.CreateArray();

        #region 1,5,10,15,20,25,30 级基本技能

        //  精神力+200
        int value = new int[] { 0, 200, 400, 700, 1000, 1500, 2000, 0 }[(skill_level + 4) / 5];

        // (skill_level + 4) / 5 steps up at levels 1, 6, 11, 16, 21 and 26; for example
        // skill_level 7 gives index 2 and 400. The entry's level stays 1, where the bonus first
        // appears, while the amount grows with the tier.
        if (value > 0)
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2775));
            prop.AsArray.Add(LPCValueFactory.Create(value));

            LPCValue prop_value = LPCValueFactory.CreateMapping();
            prop_value.AsMapping.Add("prop", prop);
            prop_value.AsMapping.Add("level", LPCValueFactory.Create(1));

            result.AsArray.Add(prop_value); 
        }

        // 可转换成漂浮技能
        int _skill_level = 1 + (skill_level + 4) / 5 * 5;
        // The next tier starts at 1 + index * 5, and this table holds the differences between
        // consecutive entries of the table above, so the preview carries only the gain;
        // skill_level 7 gives next level 11, index 3 and 300 = 700 - 400.
        value = new int[] { 0, 200, 200, 300, 300, 500, 500, 0 }[(_skill_level + 4) / 5];

        // 26 is this kind's last tier; past it the index would hit the trailing 0. A candidate
        // replaces the current winner only if its level is lower.
        if (_skill_level <= 26 && _skill_level < _float_skill && value > 0)
        {
            _float_skill = _skill_level;

            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2775));
            prop.AsArray.Add(LPCValueFactory.Create(value));

            LPCValue _prop = LPCValueFactory.CreateMapping();
            _prop.AsMapping.Add("prop", prop);
            _prop.AsMapping.Add("level", LPCValueFactory.Create(_skill_level));

            // Stored even if a later kind then offers a lower level; such entries stay in the map
            // but are never listed.
            _float_skill_map.Add(_skill_level, _prop);
        }

        //  集中系数+200
        value = new int[] { 0, 200, 700, 0 }[(skill_level + 18) / 20];

        // (skill_level + 18) / 20 steps at levels 2 and 22, giving 200 and then 700.
        if (value > 0)
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2981));
            prop.AsArray.Add(LPCValueFactory.Create(value));

            LPCValue prop_value = LPCValueFactory.CreateMapping();
            prop_value.AsMapping.Add("prop", prop);
            prop_value.AsMapping.Add("level", LPCValueFactory.Create(2));

            result.AsArray.Add(prop_value);
        }

        // 可转换成漂浮技能
        _skill_level = 2 + (skill_level + 18) / 20 * 20;
        // The next tier is 2 or 22; (_skill_level + 20) / 20 maps these to 1 and 2, so the gain is
        // 200 and then 500 = 700 - 200.
        value = new int[] { 0, 200, 500, 0 }[(_skill_level + 20) / 20];

        if (_skill_level <= 22 &&  _skill_level < _float_skill && value > 0)
        {
            _float_skill = _skill_level;

            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2981));
            prop.AsArray.Add(LPCValueFactory.Create(value));

            LPCValue _prop = LPCValueFactory.CreateMapping();
            _prop.AsMapping.Add("prop", prop);
            _prop.AsMapping.Add("level", LPCValueFactory.Create(_skill_level));

            _float_skill_map.Add(_skill_level, _prop);
        }

        //  普功技能+200
        value = new int[] { 0, 200, 400, 700, 1000, 1500, 2000, 0 }[(skill_level + 2) / 5];

        // The tiers fall at 3, 8, 13 and so on with the same amounts as the first kind, two levels
        // later.
        if (value > 0)
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(26));
            prop.AsArray.Add(LPCValueFactory.Create(value));

            LPCValue prop_value = LPCValueFactory.CreateMapping();
            prop_value.AsMapping.Add("prop", prop);
            prop_value.AsMapping.Add("level", LPCValueFactory.Create(3));

            result.AsArray.Add(prop_value);
        }

        // 可转换成漂浮技能
        _skill_level = 3 + (skill_level + 2) / 5 * 5;
        // The next tier is 3 + index * 5, using the same gain table as the first preview.
        value = new int[] { 0, 200, 200, 300, 300, 500, 500, 0 }[(_skill_level + 2) / 5];

        if (_skill_level <= 28 && _skill_level < _float_skill && value > 0)
        {
            _float_skill = _skill_level;

            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(26));
            prop.AsArray.Add(LPCValueFactory.Create(value));

            LPCValue _prop = LPCValueFactory.CreateMapping();
            _prop.AsMapping.Add("prop", prop);
            _prop.AsMapping.Add("level", LPCValueFactory.Create(_skill_level));

            _float_skill_map.Add(_skill_level, _prop);
        }

        //  植入比+200
        value = new int[] { 0, 200, 500, 1000, 0 }[(skill_level + 6) / 10];

        // The tiers fall at 4, 14 and 24 with amounts 200, 500 and 1000.
        if (value > 0)
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(10));
            prop.AsArray.Add(LPCValueFactory.Create(value));

            LPCValue prop_value = LPCValueFactory.CreateMapping();
            prop_value.AsMapping.Add("prop", prop);
            prop_value.AsMapping.Add("level", LPCValueFactory.Create(4));

            result.AsArray.Add(prop_value);
        }

        // 可转换成漂浮技能
        _skill_level = 4 + (skill_level + 6) / 10 * 10;
        // The gains 200, 300 and 500 are the steps between those amounts.
        value = new int[] { 0, 200, 300, 500, 0 }[(_skill_level + 6) / 10];

        if (_skill_level <= 24 && _skill_level < _float_skill && value > 0)
        {
            _float_skill = _skill_level;

            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(10));
            prop.AsArray.Add(LPCValueFactory.Create(value));

            LPCValue _prop = LPCValueFactory.CreateMapping();
            _prop.AsMapping.Add("prop", prop);
            _prop.AsMapping.Add("level", LPCValueFactory.Create(_skill_level));

            _float_skill_map.Add(_skill_level, _prop);
        }

        //  普功技能-200
        value = new int[] { 0, 200, 700, 0 }[(skill_level + 13) / 20];

        // The tiers fall at 7 and 27, giving 200 and then 700.
        if (value > 0)
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2980));
            prop.AsArray.Add(LPCValueFactory.Create(value));

            LPCValue prop_value = LPCValueFactory.CreateMapping();
            prop_value.AsMapping.Add("prop", prop);
            prop_value.AsMapping.Add("level", LPCValueFactory.Create(7));

            result.AsArray.Add(prop_value);
        }

        // 可转换成漂浮技能
        _skill_level = 7 + (skill_level + 13) / 20 * 20;
        // A next level of 7 or 27 maps to index 1 or 2, giving a gain of 200 or 500.
        value = new int[] { 0, 200, 500, 0 }[(_skill_level + 13) / 20];

        if (_skill_level <= 27 && _skill_level < _float_skill && value > 0)
        {
            _float_skill = _skill_level;

            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2980));
            prop.AsArray.Add(LPCValueFactory.Create(value));

            LPCValue _prop = LPCValueFactory.CreateMapping();
            _prop.AsMapping.Add("prop", prop);
            _prop.AsMapping.Add("level", LPCValueFactory.Create(_skill_level));

            _float_skill_map.Add(_skill_level, _prop);
        }

        //  命中系数+200
        value = new int[] { 0, 200, 500, 1000, 0 }[(skill_level + 1) / 10];

        // The tiers fall at 9, 19 and 29 with amounts 200, 500 and 1000.
        if (value > 0)
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2768));
            prop.AsArray.Add(LPCValueFactory.Create(value));

            LPCValue prop_value = LPCValueFactory.CreateMapping();
            prop_value.AsMapping.Add("prop", prop);
            prop_value.AsMapping.Add("level", LPCValueFactory.Create(9));

            result.AsArray.Add(prop_value);
        }

        // 可转换成漂浮技能
        _skill_level = 9 + (skill_level + 1) / 10 * 10;
        value = new int[] { 0, 200, 300, 500, 0 }[(_skill_level + 1) / 10];

        if (_skill_level <= 29 && _skill_level < _float_skill && value > 0)
        {
            _float_skill = _skill_level;

            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2768));
            prop.AsArray.Add(LPCValueFactory.Create(value));

            LPCValue _prop = LPCValueFactory.CreateMapping();
            _prop.AsMapping.Add("prop", prop);
            _prop.AsMapping.Add("level", LPCValueFactory.Create(_skill_level));

            _float_skill_map.Add(_skill_level, _prop);
        }

        //  威力系数+300
        value = new int[] { 0, 300, 0 }[(skill_level + 8) / 20];

        // This kind has a single tier, reached at level 12.
        if (value > 0)
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2979));
            prop.AsArray.Add(LPCValueFactory.Create(value));

            LPCValue prop_value = LPCValueFactory.CreateMapping();
            prop_value.AsMapping.Add("prop", prop);
            prop_value.AsMapping.Add("level", LPCValueFactory.Create(12));

            result.AsArray.Add(prop_value);
        }

        // 可转换成漂浮技能
        _skill_level = 12 + (skill_level + 8) / 20 * 20;
        value = new int[] { 0, 300, 0 }[(_skill_level + 8) / 20];

        // With one tier, a preview exists only while skill_level is below 12, where the next level
        // computes to 12 itself.
        if (_skill_level <= 12 && _skill_level < _float_skill && value > 0)
        {
            _float_skill = _skill_level;

            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2979));
            prop.AsArray.Add(LPCValueFactory.Create(value));

            LPCValue _prop = LPCValueFactory.CreateMapping();
            _prop.AsMapping.Add("prop", prop);
            _prop.AsMapping.Add("level", LPCValueFactory.Create(_skill_level));

            _float_skill_map.Add(_skill_level, _prop);
        }

        //  射击+300
        value = new int[] { 0, 300, 0 }[(skill_level + 3) / 20];

        if (value > 0)
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2978));
            prop.AsArray.Add(LPCValueFactory.Create(value));

            LPCValue prop_value = LPCValueFactory.CreateMapping();
            prop_value.AsMapping.Add("prop", prop);
            prop_value.AsMapping.Add("level", LPCValueFactory.Create(17));

            result.AsArray.Add(prop_value);
        }

        // 可转换成漂浮技能
        _skill_level = 17 + (skill_level + 3) / 20 * 20;
        value = new int[] { 0, 300, 0 }[(_skill_level + 3) / 20];

        // As above, a preview exists only while skill_level is below 17.
        if (_skill_level <= 17 && _skill_level < _float_skill && value > 0)
        {
            _float_skill = _skill_level;

            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2978));
            prop.AsArray.Add(LPCValueFactory.Create(value));

            LPCValue _prop = LPCValueFactory.CreateMapping();
            _prop.AsMapping.Add("prop", prop);
            _prop.AsMapping.Add("level", LPCValueFactory.Create(_skill_level));

            _float_skill_map.Add(_skill_level, _prop);
        }

        //  最大绝对值+200
        value = new int[] { 0, 200, 500, 1000, 0 }[(skill_level + 5) / 10];
        
        // The tiers fall at 5, 15 and 25.
        if (value > 0)
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2866));
            prop.AsArray.Add(LPCValueFactory.Create(value));

            LPCValue prop_value = LPCValueFactory.CreateMapping();
            prop_value.AsMapping.Add("prop", prop);
            prop_value.AsMapping.Add("level", LPCValueFactory.Create(5));

            result.AsArray.Add(prop_value);
        }

        // 可转换成漂浮技能
        _skill_level = 5 + (skill_level + 5) / 10 * 10;
        value = new int[] { 0, 200, 300, 500, 0 }[(_skill_level + 5) / 10];
       
        // This kind skips the _float_skill contest and joins the list directly, so its preview
        // sits alongside the winner. No value test is needed, because for levels 5, 15 and 25 the
        // index is 1 to 3, all nonzero.
        if (_skill_level <= 25)
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2866));
            prop.AsArray.Add(LPCValueFactory.Create(value));

            LPCValue _prop = LPCValueFactory.CreateMapping();
            _prop.AsMapping.Add("prop", prop);
            _prop.AsMapping.Add("level", LPCValueFactory.Create(_skill_level));

            _float_skill_list.Add(_skill_level);
            _float_skill_map.Add(_skill_level, _prop);
        }

        // 命中系数
        value = new int[] { 0, 500, 1250, 1250, 0 }[(skill_level) / 10];
        
        // Indexed by skill_level / 10, this gives 500 from level 10 and 1250 from level 20; index
        // 3 repeats 1250, so level 30 adds nothing.
        if (value > 0)
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2788));
            prop.AsArray.Add(LPCValueFactory.Create(value));

            LPCValue prop_value = LPCValueFactory.CreateMapping();
            prop_value.AsMapping.Add("prop", prop);
            prop_value.AsMapping.Add("level", LPCValueFactory.Create(10));

            result.AsArray.Add(prop_value);
        }

        // The outer test admits skill_level 20, whose next level of 30 the inner test rejects, so
        // previews appear only for skill_level 0 to 19: next level 10 gains 500 and next level 20
        // gains 750 = 1250 - 500.
        if (skill_level <= 20)
        {
            // 可转换成漂浮技能
            _skill_level = 10 + (skill_level) / 10 * 10;
            value = new int[] { 0, 500, 750, 0 }[(_skill_level) / 10];
            
            if (_skill_level <= 20)
            {
                LPCValue prop = LPCValueFactory.CreateArray();
                prop.AsArray.Add(LPCValueFactory.Create(2788));
                prop.AsArray.Add(LPCValueFactory.Create(value));

                LPCValue _prop = LPCValueFactory.CreateMapping();
                _prop.AsMapping.Add("prop", prop);
                _prop.AsMapping.Add("level", LPCValueFactory.Create(_skill_level));

                _float_skill_list.Add(_skill_level);
                _float_skill_map.Add(_skill_level, _prop);
            }
        }

        // 命中最大值
        value = new int[] { 0, 5000 }[skill_level / 30];
        
        // Within the supported range, skill_level / 30 is 1 only at 30, which grants 5000.
        if (value > 0)
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2811));
            prop.AsArray.Add(LPCValueFactory.Create(value));

            LPCValue prop_value = LPCValueFactory.CreateMapping();
            prop_value.AsMapping.Add("prop", prop);
            prop_value.AsMapping.Add("level", LPCValueFactory.Create(30));

            result.AsArray.Add(prop_value);
        }

        // 可转换成漂浮技能
        _skill_level = 10 + (skill_level) / 10 * 10;
        value = new int[] { 0, 5000 }[_skill_level / 30];
        
        // The next level equals 30 exactly when skill_level is 20 to 29, so this preview appears
        // in the decade before the bonus unlocks, outside the contest like the two kinds above.
        if (_skill_level == 30)
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2811));
            prop.AsArray.Add(LPCValueFactory.Create(value));

            LPCValue _prop = LPCValueFactory.CreateMapping();
            _prop.AsMapping.Add("prop", prop);
            _prop.AsMapping.Add("level", LPCValueFactory.Create(_skill_level));

            _float_skill_list.Add(_skill_level);
            _float_skill_map.Add(_skill_level, _prop);
        }

        #endregion

        #region 漂浮技能

        // Only the lowest preview among the first eight kinds is listed; int.MaxValue means none
        // qualified.
        if (_float_skill != int.MaxValue)
        {
            _float_skill_list.Add(_float_skill);
        }

        // Sorting orders previews by level whichever block added them. For skill_level 12 the
        // contest picks 13 over 16, and the direct kinds add 15 and 20, giving 13, 15, 20.
        _float_skill_list.Sort();

        for (int i = 0; i < _float_skill_list.Count; i++)
        {
            // Every listed level has a map entry, because each list Add is paired with a map Add
            // or is the winner's own key.
            result.AsArray.Add(_float_skill_map[_float_skill_list[i]]);
        }

        #endregion

        return result;
    }

    #endregion
}
