/*
 * Static formula methods on ScriptM cover several areas: a pet's fight value, extra bonuses for a
 * named dimension, and its passive-skill slot count. They also build a color-tagged skill
 * recommendation text, produce plant effect arrays scaled by a tiered level rate, and compute
 * puncture damage. Pet data is read through Property.Query for improvement mappings holding value
 * and skill_id, and through QueryAttrib for plain attributes. Most methods call other formulas by
 * name through Formula<int>: CALC_SKILL_POWER_CO scales skill improvements by a fixed skill, and
 * CALC_LEVEL_MAX_HP gives the HP that plant amounts and puncture damage are based on. Every plant
 * method clamps its level to 0..99 and returns an LPC array of two-element [key, amount] arrays.
 */
using Logic;
using Logic.LPC;
using System.Collections.Generic;

public partial class ScriptM
{
/// <summary>
/// Sums the listed stats into statSum, each truncated to int, then returns statSum / 10 plus level
/// * 10, plus equipment and book bonuses. Example: stats of 812, 300, 250 and 90 sum to 1452,
/// giving 145, and level 40 adds 400, for 545 before equipment. A null pet gives 0.
/// </summary>
private static object CALC_PET_GROWTH_FIGHT_VALUE(Property pet)
{
    // Each key's case branch below decides how it is read. A key that matches no named case falls
    // to default and reads the attribute of the same name.
    List<string> list = new List<string>();
    list.Add("attack");
    list.Add("defense");
    list.Add("magic_defense");
    list.Add("speed");

    int rst = 0;
    if (pet == null)
        return 0;
    int statSum = 0;
    float statValue = 0.0f;
    float resistValue = 0.0f;
    // kindDamage lives outside the loop and is added to only in the attack case. It collects the
    // skill-scaled elemental improvements before they are averaged in with the elemental damages.
    float kindDamage = 0.0f;
    foreach (string key in list)
    {
        switch (key)
        {
            case "attack":
                // Takes the larger of physical and magic damage, so only the stronger damage type
                // counts.
                int totalDamage = System.Math.Max(pet.QueryAttrib("damage"), pet.QueryAttrib("magic_damage"));
                // Each of the four elemental improvement blocks adds value * CALC_SKILL_POWER_CO /
                // 100 as a float; value 200 with a coefficient of 150 adds 300. A missing entry, a
                // non-mapping, or a mapping without value adds nothing.
                LPCValue fireDamageUpVal = pet.Query("improvement/level_of_fire_damage_up");
                if (fireDamageUpVal != null && fireDamageUpVal.IsMapping && fireDamageUpVal.AsMapping.ContainsKey("value"))
                {
                    LPCValue value = fireDamageUpVal.AsMapping["value"];
                    // skill_id is read without a ContainsKey check, so a mapping that has value
                    // must also carry skill_id.
                    int skill_id = fireDamageUpVal.AsMapping["skill_id"].AsInt;
                    kindDamage += value.AsInt * Formula<int>("CALC_SKILL_POWER_CO", pet.GetFixedSkill(skill_id)) / 100.0f;
                }
                LPCValue iceDamageUpVal = pet.Query("improvement/level_of_ice_damage_up");
                if (iceDamageUpVal != null && iceDamageUpVal.IsMapping && iceDamageUpVal.AsMapping.ContainsKey("value"))
                {
                    LPCValue value = iceDamageUpVal.AsMapping["value"];
                    int skill_id = iceDamageUpVal.AsMapping["skill_id"].AsInt;
                    kindDamage += value.AsInt * Formula<int>("CALC_SKILL_POWER_CO", pet.GetFixedSkill(skill_id)) / 100.0f;
                }
                LPCValue lightDamageUpVal = pet.Query("improvement/level_of_light_damage_up");
                if (lightDamageUpVal != null && lightDamageUpVal.IsMapping && lightDamageUpVal.AsMapping.ContainsKey("value"))
                {
                    LPCValue value = lightDamageUpVal.AsMapping["value"];
                    int skill_id = lightDamageUpVal.AsMapping["skill_id"].AsInt;
                    kindDamage += value.AsInt * Formula<int>("CALC_SKILL_POWER_CO", pet.GetFixedSkill(skill_id)) / 100.0f;
                }
                LPCValue darkDamageUpVal = pet.Query("improvement/level_of_dark_damage_up");
                if (darkDamageUpVal != null && darkDamageUpVal.IsMapping && darkDamageUpVal.AsMapping.ContainsKey("value"))
                {
                    LPCValue value = darkDamageUpVal.AsMapping["value"];
                    int skill_id = darkDamageUpVal.AsMapping["skill_id"].AsInt;
                    kindDamage += value.AsInt * Formula<int>("CALC_SKILL_POWER_CO", pet.GetFixedSkill(skill_id)) / 100.0f;
                }
                // The four elemental damages and kindDamage are averaged as one term, then added
                // to base damage and extra_damage. Example: totalDamage 500, elements 100, 80, 60
                // and 40, kindDamage 120 and extra 30 give 500 + 400 / 4 + 30 = 630.
                statValue = totalDamage + (pet.QueryAttrib("fire_damage") + pet.QueryAttrib("ice_damage") + pet.QueryAttrib("light_damage") + pet.QueryAttrib("dark_damage") + kindDamage) / 4.0f + pet.QueryAttrib("extra_damage");
                break;
            case "fire_resist":
            case "ice_resist":
            case "dark_resist":
            case "light_resist":
                {
                    // Sums the element's own add, the shared all_resist_add and base_all_resist.
                    // The sum and the pet's level then go through CALC_RESIST_CHANGE, whose int
                    // result replaces it.
                    resistValue = pet.QueryAttrib(key + "_add") + pet.QueryAttrib("all_resist_add") + pet.QueryAttrib("base_all_resist");
                    resistValue = Formula<int>("CALC_RESIST_CHANGE", resistValue, pet.Query("level"));
                    LPCValue improvement = pet.Query("improvement/skill_" + key);
                    if (improvement != null && improvement.IsMapping && improvement.AsMapping.ContainsKey("value"))
                    {
                        LPCValue value = improvement.AsMapping["value"];
                        int skill_id = improvement.AsMapping["skill_id"].AsInt;
                        // An array value adds a flat amount plus a percentage scaled by skill
                        // power, while a plain int adds only the scaled part. Example: [20, 100]
                        // with a coefficient of 150 adds 20 + 150 = 170.
                        if (value.IsArray)
                        {
                            // 读配置，一个是数值，一个是%比
                            resistValue += value.AsArray[0].AsInt + value.AsArray[1].AsInt * Formula<int>("CALC_SKILL_POWER_CO", pet.GetFixedSkill(skill_id)) / 100.0f;
                        }
                        else if (value.IsInt)
                        {
                            resistValue += value.AsInt * Formula<int>("CALC_SKILL_POWER_CO", pet.GetFixedSkill(skill_id)) / 100.0f;
                        }
                    }
                    statValue = pet.QueryAttrib(key); // fire_resist
                    statValue += pet.QueryAttrib("skill_" + key); // skill_fire_resist
                    statValue += pet.QueryAttrib("all_resist") + resistValue;
                    // The combined resist counts at one tenth toward the stat sum, so 640 becomes
                    // 64 before truncation.
                    statValue *= 0.1f;
                }
                break;
            case "str":
            case "int":
            case "vit":
            case "dex":
                {
                    statValue = pet.QueryAttrib(key);
                    LPCValue improvement = pet.Query("improvement/skill_" + key);
                    if (improvement != null && improvement.IsMapping && improvement.AsMapping.ContainsKey("value"))
                    {
                        LPCValue value = improvement.AsMapping["value"];
                        int skill_id = improvement.AsMapping["skill_id"].AsInt;
                        // This divides by the int 100, so the bonus is truncated before it is
                        // added: value 33 with a coefficient of 110 gives 3630 / 100 = 36.
                        statValue += value.AsInt * Formula<int>("CALC_SKILL_POWER_CO", pet.GetFixedSkill(skill_id)) / 100;
                    }
                    break;
                }
            default:
                // defense, magic_defense and speed come here and count at their raw attribute
                // value.
                statValue = pet.QueryAttrib(key);
                break;

        }
        // Truncating each stat separately drops the fraction of each one: 100.9 and 50.9 add up to
        // 150, not 151.
        statSum += (int)statValue;
    }

    // Integer division, so a sum of 1459 contributes 145.
    rst += statSum / 10;
    rst += pet.QueryAttrib("level") * 10;
    // Equipment and book bonuses are added only when the pet's rid differs from ME.GetRid().
    if (pet.GetRid() != ME.GetRid())
    {
        // Bonus multipliers indexed by color offset: 2, 5, 10 and 20.
        List<int> prop = new List<int>();
        prop.Add(2);
        prop.Add(5);
        prop.Add(10);
        prop.Add(20);
        Property equipCarry = null;
        // Equipment is read from the pet's baggage through the Container view of the same object.
        Container container = pet as Container;
        // Walks every slot in EquipM.petEquipPos and skips empty ones.
        for (int i = 0; i < EquipM.petEquipPos.Length; i++)
        {
            equipCarry = container.baggage.GetCarryByPos(EquipM.petEquipPos[i]);
            if (equipCarry == null)
                continue;
            int color = equipCarry.Query<int>("color");
            int level_request = equipCarry.Query<int>("level_request");
            // Color 193 picks index 0 (multiplier 2), 194 picks 5, 195 picks 10, and anything from
            // 196 up is capped at index 3 (20). Example: color 195 with level_request 40 adds 400.
            int addNumber = color - 193;
            addNumber = addNumber > 3 ? 3 : addNumber;
            rst += prop[addNumber] * level_request;
        }
        // The book slot is read apart from petEquipPos and adds book_level * 20, so book level 3
        // adds 60.
        equipCarry = container.baggage.GetCarryByPos(EquipM.bookEquipPos);
        if (equipCarry != null)
        {
            rst += equipCarry.Query<int>("book_level") * 20;
        }
    }
    return rst;
}

/// <summary>
/// Adds up four improvement sources for the given dimension name. The three *_add sources hold
/// value as [flat, percent] and add flat + percent * CALC_SKILL_POWER_CO / 100 with integer
/// division. Example: [50, 200] with a coefficient of 150 adds 50 + 300 = 350. The plain skill_
/// source holds one int scaled the same way. An absent source adds 0, so with none present the
/// result is 0.
/// </summary>
private static object CALC_PET_OTHER_DIMENSIONS(Property pet, string dimension)
{
    int rst = 0;
    //转生等级附加技能
    LPCValue lpcValue = pet.Query(string.Format("improvement/skill_{0}_add", dimension));
    // This check reads AsMapping directly. A present entry must therefore be a mapping with a
    // skill_id and a value array of at least two ints.
    if (lpcValue != null && lpcValue.AsMapping["value"] != null)
    {
        int skillid = lpcValue.AsMapping["skill_id"].AsInt;
        int damageVal1 = lpcValue.AsMapping["value"].AsArray[0].AsInt;
        int damageVal2 = lpcValue.AsMapping["value"].AsArray[1].AsInt;
        // The multiply runs before the divide, so value 7 with a coefficient of 150 gives 1050 /
        // 100 = 10.
        rst += damageVal1 + damageVal2 * Formula<int>("CALC_SKILL_POWER_CO", pet.GetFixedSkill(skillid)) / 100;
    }
    //终极幻境附加
    lpcValue = pet.Query(string.Format("improvement/annihilate_skill_{0}_add", dimension));
    if (lpcValue != null && lpcValue.AsMapping["value"] != null)
    {
        int skillid = lpcValue.AsMapping["skill_id"].AsInt;
        int damageVal1 = lpcValue.AsMapping["value"].AsArray[0].AsInt;
        int damageVal2 = lpcValue.AsMapping["value"].AsArray[1].AsInt;
        rst += damageVal1 + damageVal2 * Formula<int>("CALC_SKILL_POWER_CO", pet.GetFixedSkill(skillid)) / 100;
    }
    //神界领域附加
    lpcValue = pet.Query(string.Format("improvement/domain_skill_{0}_add", dimension));
    if (lpcValue != null && lpcValue.AsMapping["value"] != null)
    {
        int skillid = lpcValue.AsMapping["skill_id"].AsInt;
        int damageVal1 = lpcValue.AsMapping["value"].AsArray[0].AsInt;
        int damageVal2 = lpcValue.AsMapping["value"].AsArray[1].AsInt;
        rst += damageVal1 + damageVal2 * Formula<int>("CALC_SKILL_POWER_CO", pet.GetFixedSkill(skillid)) / 100;
    }
    // 技能投资
    LPCValue skillInfo = pet.Query("improvement/skill_" + dimension);
    // This source checks IsMapping and the presence of value, and reads value as a single int.
    if (skillInfo != null && skillInfo.IsMapping && skillInfo.AsMapping.ContainsKey("value"))
    {
        LPCValue value = skillInfo.AsMapping["value"];
        int skill_id = skillInfo.AsMapping["skill_id"].AsInt;
        rst += value.AsInt * Formula<int>("CALC_SKILL_POWER_CO", pet.GetFixedSkill(skill_id)) / 100;
    }

    return rst;
}

private static object CALC_PET_PASSIVE_SKILL_COUNT(Property pet)
{
    // A base of six plus the passive_skill_can_learn_level attribute; an attribute of 2 gives 8.
    return 6 + pet.QueryAttrib("passive_skill_can_learn_level");
}

/// <summary>
/// Builds the recommendation text from an intro naming the pet, one suitable line, up to three
/// unsuitable lines and a so-so line. Styles 10 to 13 each fill their own pick of lines and skill
/// names. Any other style leaves every line empty, so only the intro is returned.
/// </summary>
private static object CALC_PET_SKILL_RECOMMEND_DESC(int style, bool evalualbe, List<string> learnedSkills, string petName)
{
    string rst = string.Format(L.CALC_PET_SKILL_RECOMMEND_DESC_1, petName);
    string[] SkillName =
    {L.CALC_PET_SKILL_RECOMMEND_DESC_22,
     L.CALC_PET_SKILL_RECOMMEND_DESC_23,
     L.CALC_PET_SKILL_RECOMMEND_DESC_24,
     L.CALC_PET_SKILL_RECOMMEND_DESC_25,
     L.CALC_PET_SKILL_RECOMMEND_DESC_26};

    string suitableDesc = string.Empty;
    string unsuitableDesc1 = string.Empty;
    string unsuitableDesc2 = string.Empty;
    string unsuitableDesc3 = string.Empty;
    string soSoDesc = string.Empty;
    // Each skill name is rewritten as [-] + name + colorBegin, so the name sits between a closing
    // [-] tag and a reopened colorBegin tag.
    string colorBegin = "[8e8e8e]";
    for (int i = 0; i < SkillName.Length; ++i)
    {
        SkillName[i] = string.Format("[-]{0}{1}", SkillName[i], colorBegin);
    }
    // Each style sets suitableDesc, soSoDesc and two of the three unsuitable lines; the unset line
    // stays empty and adds nothing when joined. Style 13 uses names 0, 1, 3 and 4, and style 10
    // uses names 0, 2, 3 and 4.
    switch (style)
    {
        case 13:
            suitableDesc = string.Format(L.CALC_PET_SKILL_RECOMMEND_DESC_2, SkillName[0], colorBegin);
            unsuitableDesc1 = string.Format(L.CALC_PET_SKILL_RECOMMEND_DESC_3, SkillName[1], colorBegin);
            unsuitableDesc2 = string.Format(L.CALC_PET_SKILL_RECOMMEND_DESC_4, SkillName[3], colorBegin);
            soSoDesc = string.Format(L.CALC_PET_SKILL_RECOMMEND_DESC_5, SkillName[4], colorBegin);
            break;
        case 12:
            suitableDesc = string.Format(L.CALC_PET_SKILL_RECOMMEND_DESC_6, SkillName[0], colorBegin);
            unsuitableDesc1 = string.Format(L.CALC_PET_SKILL_RECOMMEND_DESC_7, SkillName[1], colorBegin);
            unsuitableDesc3 = string.Format(L.CALC_PET_SKILL_RECOMMEND_DESC_8, SkillName[3], colorBegin);
            soSoDesc = string.Format(L.CALC_PET_SKILL_RECOMMEND_DESC_9, SkillName[4], colorBegin);
            break;
        case 11:
            suitableDesc = string.Format(L.CALC_PET_SKILL_RECOMMEND_DESC_10, SkillName[0], colorBegin);
            unsuitableDesc1 = string.Format(L.CALC_PET_SKILL_RECOMMEND_DESC_11, SkillName[2], colorBegin);
            unsuitableDesc2 = string.Format(L.CALC_PET_SKILL_RECOMMEND_DESC_12, SkillName[3], colorBegin);
            soSoDesc = string.Format(L.CALC_PET_SKILL_RECOMMEND_DESC_13, SkillName[4], colorBegin);
            break;
        case 10:
            suitableDesc = string.Format(L.CALC_PET_SKILL_RECOMMEND_DESC_14, SkillName[0], colorBegin);
            unsuitableDesc2 = string.Format(L.CALC_PET_SKILL_RECOMMEND_DESC_15, SkillName[2], colorBegin);
            unsuitableDesc3 = string.Format(L.CALC_PET_SKILL_RECOMMEND_DESC_16, SkillName[3], colorBegin);
            soSoDesc = string.Format(L.CALC_PET_SKILL_RECOMMEND_DESC_17, SkillName[4], colorBegin);
            break;
    }

    // Each learned skill name found in a line is rewrapped in the same [-]...colorBegin form. Null
    // or empty names are skipped, and Replace rewrites every occurrence in that line.
    if (learnedSkills != null && learnedSkills.Count > 0)
    {
        foreach (string learn in learnedSkills)
        {
            if (!string.IsNullOrEmpty(learn))
            {
                if (suitableDesc.IndexOf(learn) > -1)
                    suitableDesc = suitableDesc.Replace(learn, string.Format("[-]{0}{1}", learn, colorBegin));
                if (unsuitableDesc1.IndexOf(learn) > -1)
                    unsuitableDesc1 = unsuitableDesc1.Replace(learn, string.Format("[-]{0}{1}", learn, colorBegin));
                if (unsuitableDesc2.IndexOf(learn) > -1)
                    unsuitableDesc2 = unsuitableDesc2.Replace(learn, string.Format("[-]{0}{1}", learn, colorBegin));
                if (unsuitableDesc3.IndexOf(learn) > -1)
                    unsuitableDesc3 = unsuitableDesc3.Replace(learn, string.Format("[-]{0}{1}", learn, colorBegin));
                if (soSoDesc.IndexOf(learn) > -1)
                    soSoDesc = soSoDesc.Replace(learn, string.Format("[-]{0}{1}", learn, colorBegin));
            }
        }
    }

    rst += suitableDesc + unsuitableDesc1 + unsuitableDesc2 + unsuitableDesc3;
    if (evalualbe)
        rst += soSoDesc;

    return rst;
}

/// <summary>
/// Returns [[2768, max HP * rate], [2788, max HP * lowerRate]]. Max HP comes from CALC_LEVEL_MAX_HP
/// at user_level, not at the plant level, which only picks the rates.
/// </summary>
private static object CALC_PLANT_ALL_LIFE(int level, int user_level)
    {
        LPCValue rst = LPCValueFactory.CreateArray();
        int HP = Formula<int>("CALC_LEVEL_MAX_HP", user_level);
        // The clamp runs before the rates are built, so level 150 counts as 99, and a negative
        // level counts as 0, which makes both amounts 0.
        level = System.Math.Min(99, System.Math.Max(0, level));

        // 1~20   0.15%
        // 21~40 0.20%
        // 41~60  0.25%
        // 61~80  0.30%
        // 81~99  0.35%
        float rate = 0.0015f * System.Math.Min(20, level)
         + 0.002f * System.Math.Min(20, System.Math.Max(level - 20, 0))
         + 0.0025f * System.Math.Min(20, System.Math.Max(level - 40, 0))
         + 0.003f * System.Math.Min(20, System.Math.Max(level - 60, 0))
         + 0.0035f * System.Math.Min(19, System.Math.Max(level - 80, 0));

        // 1~20   0.09%
        // 21~40 0.12%
        // 41~60  0.15%
        // 61~80  0.18%
        // 81~99  0.21%
        float lowerRate = 0.0009f * System.Math.Min(20, level)
         + 0.0012f * System.Math.Min(20, System.Math.Max(level - 20, 0))
         + 0.0015f * System.Math.Min(20, System.Math.Max(level - 40, 0))
         + 0.0018f * System.Math.Min(20, System.Math.Max(level - 60, 0))
         + 0.0021f * System.Math.Min(19, System.Math.Max(level - 80, 0));

        // Example: with max HP 100000 at level 30, rate = 0.03 + 0.02 = 0.05, so the amount is
        // 5000. lowerRate = 0.018 + 0.012 = 0.03, so the amount is 3000.
        LPCValue other = LPCValueFactory.CreateArray();
        // Each tier term caps its span of levels: Min(20, ...) for the first four tiers and
        // Min(19, ...) for levels 81 to 99. At level 99, rate therefore reaches 0.2465 and
        // lowerRate 0.1479.
        other.AsArray.Add(LPCValueFactory.Create(2768));
        // The int cast drops any fraction of the product.
        other.AsArray.Add(LPCValueFactory.Create((int)(HP * rate)));
        // rst gets one two-element array per entry, in this fixed order.
        rst.AsArray.Add(other);
        other = LPCValueFactory.CreateArray();
        other.AsArray.Add(LPCValueFactory.Create(2788));
        other.AsArray.Add(LPCValueFactory.Create((int)(HP * lowerRate)));
        rst.AsArray.Add(other);

        return rst;
    }

    /// <summary>
    /// Same tiers and HP basis as the other plants; returns [[10, max HP * rate], [2790, max HP *
    /// lowerRate]].
    /// </summary>
    private static object CALC_PLANT_ANCIENT_MEMORY(int level, int user_level)
    {
        LPCValue rst = LPCValueFactory.CreateArray();
        int HP = Formula<int>("CALC_LEVEL_MAX_HP", user_level);
        level = System.Math.Min(99, System.Math.Max(0, level));

        // 1~20   0.15%
        // 21~40 0.20%
        // 41~60  0.25%
        // 61~80  0.30%
        // 81~99  0.35%
        float rate = 0.0015f * System.Math.Min(20, level)
         + 0.002f * System.Math.Min(20, System.Math.Max(level - 20, 0))
         + 0.0025f * System.Math.Min(20, System.Math.Max(level - 40, 0))
         + 0.003f * System.Math.Min(20, System.Math.Max(level - 60, 0))
         + 0.0035f * System.Math.Min(19, System.Math.Max(level - 80, 0));

        // 1~20   0.09%
        // 21~40 0.12%
        // 41~60  0.15%
        // 61~80  0.18%
        // 81~99  0.21%
        float lowerRate = 0.0009f * System.Math.Min(20, level)
         + 0.0012f * System.Math.Min(20, System.Math.Max(level - 20, 0))
         + 0.0015f * System.Math.Min(20, System.Math.Max(level - 40, 0))
         + 0.0018f * System.Math.Min(20, System.Math.Max(level - 60, 0))
         + 0.0021f * System.Math.Min(19, System.Math.Max(level - 80, 0));

        LPCValue value = LPCValueFactory.CreateArray();
        value.AsArray.Add(LPCValueFactory.Create(10));
        // Example: max HP 80000 at level 50 gives a rate of 0.03 + 0.04 + 0.025 = 0.095, an amount
        // of about 7600.
        value.AsArray.Add(LPCValueFactory.Create((int)(HP * rate)));
        rst.AsArray.Add(value);
        value = LPCValueFactory.CreateArray();
        // At level 50, lowerRate is 0.018 + 0.024 + 0.015 = 0.057, about 4560 for that same HP.
        value.AsArray.Add(LPCValueFactory.Create(2790));
        value.AsArray.Add(LPCValueFactory.Create((int)(HP * lowerRate)));
        rst.AsArray.Add(value);

        return rst;
    }

    /// <summary>
    /// Builds only the higher tiered rate and returns [[26, max HP * rate], [2866, max HP * rate]].
    /// </summary>
    private static object CALC_PLANT_AVISION_INJECTION(int level, int user_level)
    {
        LPCValue rst = LPCValueFactory.CreateArray();
        int HP = Formula<int>("CALC_LEVEL_MAX_HP", user_level);
        level = System.Math.Min(99, System.Math.Max(0, level));

        // 1~20   0.15%
        // 21~40 0.20%
        // 41~60  0.25%
        // 61~80  0.30%
        // 81~99  0.35%
        float rate = 0.0015f * System.Math.Min(20, level)
         + 0.002f * System.Math.Min(20, System.Math.Max(level - 20, 0))
         + 0.0025f * System.Math.Min(20, System.Math.Max(level - 40, 0))
         + 0.003f * System.Math.Min(20, System.Math.Max(level - 60, 0))
         + 0.0035f * System.Math.Min(19, System.Math.Max(level - 80, 0));

        LPCValue value = LPCValueFactory.CreateArray();
        value.AsArray.Add(LPCValueFactory.Create(26));
        // At level 20 the rate is 20 * 0.0015 = 0.03, so a max HP of 60000 gives about 1800 for
        // each entry.
        value.AsArray.Add(LPCValueFactory.Create((int)(HP * rate)));
        rst.AsArray.Add(value);
        value = LPCValueFactory.CreateArray();
        value.AsArray.Add(LPCValueFactory.Create(2866));
        // Both entries here use the same rate. Unlike the other plants, this one has no
        // second rate.
        value.AsArray.Add(LPCValueFactory.Create((int)(HP * rate)));
        rst.AsArray.Add(value);

        return rst;
    }

    /// <summary>
    /// Same shape as the other single-rate plant, with keys 25 and 2865; one tiered rate feeds both
    /// entries.
    /// </summary>
    private static object CALC_PLANT_FORCE_OF_NATURE(int level, int user_level)
    {
        LPCValue rst = LPCValueFactory.CreateArray();
        int HP = Formula<int>("CALC_LEVEL_MAX_HP", user_level);
        level = System.Math.Min(99, System.Math.Max(0, level));

        // 1~20   0.15%
        // 21~40 0.20%
        // 41~60  0.25%
        // 61~80  0.30%
        // 81~99  0.35%
        float rate = 0.0015f * System.Math.Min(20, level)
         + 0.002f * System.Math.Min(20, System.Math.Max(level - 20, 0))
         + 0.0025f * System.Math.Min(20, System.Math.Max(level - 40, 0))
         + 0.003f * System.Math.Min(20, System.Math.Max(level - 60, 0))
         + 0.0035f * System.Math.Min(19, System.Math.Max(level - 80, 0));

        LPCValue value = LPCValueFactory.CreateArray();
        value.AsArray.Add(LPCValueFactory.Create(25));
        // At level 99 the rate tops out at 0.2465, so each entry gets about a quarter of max HP.
        value.AsArray.Add(LPCValueFactory.Create((int)(HP * rate)));
        rst.AsArray.Add(value);
        value = LPCValueFactory.CreateArray();
        value.AsArray.Add(LPCValueFactory.Create(2865));
        // Both entries use the same rate.
        value.AsArray.Add(LPCValueFactory.Create((int)(HP * rate)));
        rst.AsArray.Add(value);

        return rst;
    }

    /// <summary>
    /// Ignores max HP and user_level. Both entries are 10 per clamped level, so level 99 and any
    /// level above it give [[2800, 990], [2781, 990]].
    /// </summary>
    private static object CALC_PLANT_HUNTER(int level, int user_level)
    {
        LPCValue rst = LPCValueFactory.CreateArray();
        level = System.Math.Min(99, System.Math.Max(0, level));

        LPCValue kind = LPCValueFactory.CreateArray();
        kind.AsArray.Add(LPCValueFactory.Create(2800));
        kind.AsArray.Add(LPCValueFactory.Create(10 * level));
        rst.AsArray.Add(kind);
        kind = LPCValueFactory.CreateArray();
        kind.AsArray.Add(LPCValueFactory.Create(2781));
        kind.AsArray.Add(LPCValueFactory.Create(10 * level));
        rst.AsArray.Add(kind);

        return rst;
    }

    /// <summary>
    /// Same two tiered rates and HP basis as the other plants, with keys 562 and 520.
    /// </summary>
    private static object CALC_PLANT_JUJUBE_VINES(int level, int user_level)
    {
        LPCValue rst = LPCValueFactory.CreateArray();
        int HP = Formula<int>("CALC_LEVEL_MAX_HP", user_level);
        level = System.Math.Min(99, System.Math.Max(0, level));

        // 1~20   0.15%
        // 21~40 0.20%
        // 41~60  0.25%
        // 61~80  0.30%
        // 81~99  0.35%
        float rate = 0.0015f * System.Math.Min(20, level)
         + 0.002f * System.Math.Min(20, System.Math.Max(level - 20, 0))
         + 0.0025f * System.Math.Min(20, System.Math.Max(level - 40, 0))
         + 0.003f * System.Math.Min(20, System.Math.Max(level - 60, 0))
         + 0.0035f * System.Math.Min(19, System.Math.Max(level - 80, 0));

        // 1~20   0.09%
        // 21~40 0.12%
        // 41~60  0.15%
        // 61~80  0.18%
        // 81~99  0.21%
        float lowerRate = 0.0009f * System.Math.Min(20, level)
         + 0.0012f * System.Math.Min(20, System.Math.Max(level - 20, 0))
         + 0.0015f * System.Math.Min(20, System.Math.Max(level - 40, 0))
         + 0.0018f * System.Math.Min(20, System.Math.Max(level - 60, 0))
         + 0.0021f * System.Math.Min(19, System.Math.Max(level - 80, 0));

        LPCValue huo = LPCValueFactory.CreateArray();
        // The first entry gets lowerRate and the second gets rate. This is the reverse
        // order of the other plants.
        huo.AsArray.Add(LPCValueFactory.Create(562));
        // Example: max HP 100000 at level 60 gives lowerRate 0.018 + 0.024 + 0.03 = 0.072, about
        // 7200 here. The second entry gets rate 0.03 + 0.04 + 0.05 = 0.12, about 12000.
        huo.AsArray.Add(LPCValueFactory.Create((int)(HP * lowerRate)));
        rst.AsArray.Add(huo);
        huo = LPCValueFactory.CreateArray();
        huo.AsArray.Add(LPCValueFactory.Create(520));
        huo.AsArray.Add(LPCValueFactory.Create((int)(HP * rate)));
        rst.AsArray.Add(huo);

        return rst;
    }

    /// <summary>
    /// Uses only the lower tier schedule, here named rate, for both entries, keyed 2790 and 528.
    /// </summary>
    private static object CALC_PLANT_NUTRIENT_ABSORPTION(int level, int user_level)
    {
        LPCValue rst = LPCValueFactory.CreateArray();
        int HP = Formula<int>("CALC_LEVEL_MAX_HP", user_level);
        level = System.Math.Min(99, System.Math.Max(0, level));

        // 1~20   0.09%
        // 21~40 0.12%
        // 41~60  0.15%
        // 61~80  0.18%
        // 81~99  0.21%
        float rate = 0.0009f * System.Math.Min(20, level)
         + 0.0012f * System.Math.Min(20, System.Math.Max(level - 20, 0))
         + 0.0015f * System.Math.Min(20, System.Math.Max(level - 40, 0))
         + 0.0018f * System.Math.Min(20, System.Math.Max(level - 60, 0))
         + 0.0021f * System.Math.Min(19, System.Math.Max(level - 80, 0));

        LPCValue all = LPCValueFactory.CreateArray();
        all.AsArray.Add(LPCValueFactory.Create(2790));
        // At level 40 the rate is 0.018 + 0.024 = 0.042, so a max HP of 50000 gives about 2100 for
        // each entry.
        all.AsArray.Add(LPCValueFactory.Create((int)(HP * rate)));
        rst.AsArray.Add(all);
        all = LPCValueFactory.CreateArray();
        all.AsArray.Add(LPCValueFactory.Create(528));
        all.AsArray.Add(LPCValueFactory.Create((int)(HP * rate)));
        rst.AsArray.Add(all);

        return rst;
    }

    /// <summary>
    /// The first entry uses a doubled tier schedule of 0.3% to 0.7% per level, and the second uses
    /// the lower schedule; the keys are 3 and 527.
    /// </summary>
    private static object CALC_PLANT_SPORE_SPLIT(int level, int user_level)
    {
        LPCValue rst = LPCValueFactory.CreateArray();
        int HP = Formula<int>("CALC_LEVEL_MAX_HP", user_level);
        level = System.Math.Min(99, System.Math.Max(0, level));

        // 1~20   0.3%
        // 21~40 0.4%
        // 41~60  0.5%
        // 61~80  0.6%
        // 81~99  0.7%
        float rate = 0.003f * System.Math.Min(20, level)
         + 0.004f * System.Math.Min(20, System.Math.Max(level - 20, 0))
         + 0.005f * System.Math.Min(20, System.Math.Max(level - 40, 0))
         + 0.006f * System.Math.Min(20, System.Math.Max(level - 60, 0))
         + 0.007f * System.Math.Min(19, System.Math.Max(level - 80, 0));

        // 1~20   0.09%
        // 21~40 0.12%
        // 41~60  0.15%
        // 61~80  0.18%
        // 81~99  0.21%
        float lowerRate = 0.0009f * System.Math.Min(20, level)
         + 0.0012f * System.Math.Min(20, System.Math.Max(level - 20, 0))
         + 0.0015f * System.Math.Min(20, System.Math.Max(level - 40, 0))
         + 0.0018f * System.Math.Min(20, System.Math.Max(level - 60, 0))
         + 0.0021f * System.Math.Min(19, System.Math.Max(level - 80, 0));

        LPCValue all = LPCValueFactory.CreateArray();
        all.AsArray.Add(LPCValueFactory.Create(3));
        // At level 50 the rate is 0.06 + 0.08 + 0.05 = 0.19, so a max HP of 100000 gives about
        // 19000. At level 99 it reaches 0.493.
        all.AsArray.Add(LPCValueFactory.Create((int)(HP * rate)));
        rst.AsArray.Add(all);
        all = LPCValueFactory.CreateArray();
        all.AsArray.Add(LPCValueFactory.Create(527));
        all.AsArray.Add(LPCValueFactory.Create((int)(HP * lowerRate)));
        rst.AsArray.Add(all);

        return rst;
    }

    /// <summary>
    /// Returns seven mappings in rising order, each with percent and content fields. Percents 10,
    /// 25, 40, 55, 70, 85 and 99 are paired with localized texts 1 to 7. With no input, only the
    /// localized strings can change the result.
    /// </summary>
    private static object CALC_PLANT_TALENT_DESC()
    {
        LPCValue rst = LPCValueFactory.CreateArray();
        // level is reused as each entry's percent, and each block creates a new mapping before
        // adding it.
        int level = 10;
        string content = L.CALC_PLANT_TALENT_DESC_1;
        LPCValue mapping = LPCValueFactory.CreateMapping();
        mapping.AsMapping.Add("percent", LPCValueFactory.Create(level));
        mapping.AsMapping.Add("content", LPCValueFactory.Create(content));
        rst.AsArray.Add(mapping);

        level = 25;
        // string.Format gets no arguments here, so the text comes back unchanged as long as it
        // holds no brace placeholders.
        content = string.Format(L.CALC_PLANT_TALENT_DESC_2);
        mapping = LPCValueFactory.CreateMapping();
        mapping.AsMapping.Add("percent", LPCValueFactory.Create(level));
        mapping.AsMapping.Add("content", LPCValueFactory.Create(content));
        rst.AsArray.Add(mapping);

        level = 40;
        content = L.CALC_PLANT_TALENT_DESC_3;
        mapping = LPCValueFactory.CreateMapping();
        mapping.AsMapping.Add("percent", LPCValueFactory.Create(level));
        mapping.AsMapping.Add("content", LPCValueFactory.Create(content));
        rst.AsArray.Add(mapping);

        level = 55;
        content = string.Format(L.CALC_PLANT_TALENT_DESC_4);
        mapping = LPCValueFactory.CreateMapping();
        mapping.AsMapping.Add("percent", LPCValueFactory.Create(level));
        mapping.AsMapping.Add("content", LPCValueFactory.Create(content));
        rst.AsArray.Add(mapping);

        level = 70;
        content = L.CALC_PLANT_TALENT_DESC_5;
        mapping = LPCValueFactory.CreateMapping();
        mapping.AsMapping.Add("percent", LPCValueFactory.Create(level));
        mapping.AsMapping.Add("content", LPCValueFactory.Create(content));
        rst.AsArray.Add(mapping);

        level = 85;
        content = string.Format(L.CALC_PLANT_TALENT_DESC_6);
        mapping = LPCValueFactory.CreateMapping();
        mapping.AsMapping.Add("percent", LPCValueFactory.Create(level));
        mapping.AsMapping.Add("content", LPCValueFactory.Create(content));
        rst.AsArray.Add(mapping);

        level = 99;
        content = L.CALC_PLANT_TALENT_DESC_7;
        mapping = LPCValueFactory.CreateMapping();
        mapping.AsMapping.Add("percent", LPCValueFactory.Create(level));
        mapping.AsMapping.Add("content", LPCValueFactory.Create(content));
        rst.AsArray.Add(mapping);
        return rst;
    }

    private static object CALC_PRE_SKILL_LEVEL(Dbase skill_dbase)
    {
        // Returns 1 for any skill_dbase, null included, since the argument is never read.
        return 1;
    }

    /// <summary>
    /// Computes 60 * deadly_value divided by 2% of max HP at the given level, scaled by 40 / (Level
    /// + 40) and truncated. Example: deadly_value 100, Level 60 and max HP 50000 give 6000 / 1000 =
    /// 6, then 6 * 40 = 240, then 240 / 100 = 2.4, returned as 2.
    /// </summary>
    private static object CALC_PUNCTURE_DAMAGE(int deadly_value, LPCValue level)
    {
        // level must hold an int; it sets both the HP lookup and the falloff divisor.
        int Level = level.AsInt;
        // 60 * deadly_value is an int product, but dividing by the double 0.02 * max HP turns the
        // rest into floating point, so fractions survive until the final cast. The 40 / (Level +
        // 40) factor is 1 at level 0 and 0.5 at level 40.
        int puncture_damage = (int)(60 * deadly_value / (0.02 * Formula<int>("CALC_LEVEL_MAX_HP", Level)) * 40 / (Level + 40));
        return puncture_damage;
    }
}
