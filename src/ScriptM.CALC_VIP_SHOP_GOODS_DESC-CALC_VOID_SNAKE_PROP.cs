/*
 * Builds display data for two script calculations, and neither keeps any state between calls.
 * CALC_VIP_SHOP_GOODS_DESC picks a set of localized templates from L by goods id and joins them
 * into one description. When the player's VIP rank is below the item's requirement, it adds a grey
 * colour tag and a status line. CALC_VOID_SNAKE_PROP builds an LPC array of mappings, each pairing
 * an unlock level with a prop array. Values in that array scale with a skill level, and "?" stands
 * in for tiers the skill level has not reached. Both results are returned boxed as object.
 */
using Logic;
using Logic.LPC;
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class ScriptM
{
    /// <summary>
    /// Returns the description as a string boxed in object. num is read only by the templates that
    /// format a count line. Any id with no case skips the switch and returns the empty string.
    /// </summary>
    private static object CALC_VIP_SHOP_GOODS_DESC(int id, int num)
    {
        // color and status stay empty when the player meets the requirement, so every template
        // formats with empty strings in those slots.
        string color = string.Empty;
        string status = string.Empty;
        // The item's required VIP level is first turned into a rank by GetRankByLevel and then
        // compared with the user's rank level. Being equal counts as meeting the requirement, so
        // the text stays uncoloured.
        if (VipM.GetUserVipRankLevel() < VipM.GetRankByLevel(MysticalShopM.GetVipShopItemNeedVip(id)))
        {
            // This tag is passed into the header and closing templates through their color
            // placeholder, so the lock state is shown in the text itself.
            color = "[8e8e8e]";
            // Only the header template of each case receives status, so the status text appears
            // once, at the start of the description.
            status = L.CALC_VIP_SHOP_GOODS_DESC_203;
        }
        // Starts empty so that an id with no case returns "" rather than null.
        string desc = string.Empty;
        switch (id)
        {
            // Most cases follow one shape. A header template is formatted with status and color,
            // fixed lines follow, and a closing template is formatted with color alone. The cases
            // differ only in which L entries they use and how many fixed lines they include.
            case 1:
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_1, status, color);
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_2;
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_3;
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_4, color);
                break;

            case 2:
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_5, status, color);
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_6;
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_7;
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_8, color);
                break;

            case 3:
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_9, status, color);
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_10;
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_11;
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_12, color);
                break;

            case 4:
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_13, status, color);
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_14;
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_15;
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_16, color);
                break;

            // Four goods ids share this one template set, so they produce identical text apart
            // from num.
            case 5:
            case 11:
            case 0x11:
            case 0x17:
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_17, status, color);
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_18;
                // num is formatted into its own line. For example, num 3 fills the template's
                // first placeholder with "3".
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_19, num);
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_20, color);
                break;

            case 6:
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_21, status, color);
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_22;
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_23, num);
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_24, color);
                break;

            case 7:
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_25, status, color);
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_26;
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_27, num);
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_28, color);
                break;

            case 8:
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_29, status, color);
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_30;
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_31, num);
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_32, color);
                break;

            case 9:
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_33, status, color);
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_34;
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_35, num);
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_36, color);
                break;

            case 10:
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_37, status, color);
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_38;
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_39, num);
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_40, color);
                break;

            case 12:
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_41, status, color);
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_42;
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_43, num);
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_44, color);
                break;

            case 13:
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_45, status, color);
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_46;
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_47, num);
                // This case adds one more fixed line after the count line and before the closing
                // template. Several later cases (14, 15, 0x10, 0x19–0x1c, 0x25–0x28, 0x2b–0x2e)
                // use the same five-part layout.
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_48;
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_49, color);
                break;

            case 14:
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_50, status, color);
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_51;
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_52, num);
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_53;
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_54, color);
                break;

            case 15:
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_55, status, color);
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_56;
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_57, num);
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_58;
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_59, color);
                break;

            case 0x10:
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_60, status, color);
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_61;
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_62, num);
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_63;
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_64, color);
                break;

            case 0x12:
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_65, status, color);
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_66;
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_67, num);
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_68, color);
                break;

            case 0x13:
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_69, status, color);
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_70;
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_71, num);
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_72, color);
                break;

            case 20:
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_73, status, color);
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_74;
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_75, num);
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_76, color);
                break;

            case 0x15:
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_77, status, color);
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_78;
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_79, num);
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_80, color);
                break;

            case 0x16:
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_81, status, color);
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_82;
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_83, num);
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_84, color);
                break;

            case 0x18:
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_85, status, color);
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_86;
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_87, num);
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_88, color);
                break;

            case 0x19:
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_89, status, color);
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_90;
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_91, num);
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_92;
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_93, color);
                break;

            case 0x1a:
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_94, status, color);
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_95;
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_96, num);
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_97;
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_98, color);
                break;

            case 0x1b:
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_99, status, color);
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_100;
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_101, num);
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_102;
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_103, color);
                break;

            case 0x1c:
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_104, status, color);
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_105;
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_106, num);
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_107;
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_108, color);
                break;

            case 0x1d:
                // This case puts three fixed lines before the count line instead of one. Case 0x23
                // uses the same layout.
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_109, status, color);
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_110;
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_111;
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_112;
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_113, num);
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_114, color);
                break;

            // The braces give this case its own scope for its local variables. Case 0x2a uses the
            // same braced form.
            case 30:
            {
                // Unlike the template cases, this case builds its text from a skill book
                // description. The skill id and level are stored in a Dbase and passed to
                // PropertyDescM.GetSkillBookDesc.
                int skill_bbk = 0xd4eb;
                Logic.Dbase season = new Logic.Dbase();
                season.Set("skill_id", 0x5150);
                season.Set("skill_level", 3);
                // The last argument is true exactly when status is non-empty, meaning the player's
                // rank is below the requirement. color is not used in this case, so any greying
                // depends on GetSkillBookDesc.
                List<string> hpdesc = PropertyDescM.GetSkillBookDesc(skill_bbk, season, false, false, !string.IsNullOrEmpty(status));
                // List.Insert at index 3 needs the returned list to hold at least three lines, or
                // it throws ArgumentOutOfRangeException. The count line lands directly after the
                // line at index 2.
                hpdesc.Insert(3, string.Format(L.CALC_VIP_SHOP_GOODS_DESC_115, num));
                // Lines are joined with a trailing "\n", except the line found at index 2, which
                // runs straight into the inserted count line. For example, [a, b, c, d] becomes
                // [a, b, c, count, d] and renders as "a\nb\nccount\nd\n".
                foreach (string item in hpdesc)
                {
                    // IndexOf looks up the first position holding an equal string. The line at
                    // index 1 gets the same newline as the final else branch.
                    if (hpdesc.IndexOf(item) == 1)
                    {
                        desc = desc + item + "\n";
                    }
                    else if (hpdesc.IndexOf(item) == 2)
                    {
                        // No newline is added here, so this line and the count line from Insert(3,
                        // ...) share one text line.
                        desc = desc + item;
                    }
                    else
                    {
                        desc = desc + item + "\n";
                    }
                }
                // The result keeps a trailing newline after the last line, unlike the template
                // cases, whose endings depend on the L strings.
                break;
            }
            case 0x1f:
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_116, status, color);
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_117;
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_118, num);
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_119, color);
                break;

            case 0x20:
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_120, status, color);
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_121;
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_122, num);
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_123, color);
                break;

            case 0x21:
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_124, status, color);
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_125;
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_126, num);
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_127, color);
                break;

            case 0x22:
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_128, status, color);
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_129;
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_130, num);
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_131, color);
                break;

            case 0x23:
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_132, status, color);
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_133;
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_134;
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_135;
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_136, num);
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_137, color);
                break;

            // Here the count line and the colour-formatted line come second and third. Five fixed
            // lines follow with no formatting, so none of them receives color or status.
            case 0x24:
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_138, status, color);
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_139, num);
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_140, color);
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_141;
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_142;
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_143;
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_144;
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_145;
                break;

            case 0x25:
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_146, status, color);
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_147;
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_148, num);
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_149;
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_150, color);
                break;

            case 0x26:
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_151, status, color);
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_152;
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_153, num);
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_154;
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_155, color);
                break;

            case 0x27:
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_156, status, color);
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_157;
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_158, num);
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_159;
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_160, color);
                break;

            case 40:
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_161, status, color);
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_162;
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_163, num);
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_164;
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_165, color);
                break;

            case 0x29:
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_166, status, color);
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_167;
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_168, num);
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_169, color);
                break;

            case 0x2a:
            {
                // This case works like case 30 but uses a different skill id and has no separate
                // branch for index 1. Every line except the one at index 2 ends with "\n".
                int seasonBBK = 0xd4eb;
                Logic.Dbase param = new Logic.Dbase();
                param.Set("skill_id", 0x5151);
                param.Set("skill_level", 3);
                List<string> hpdescNext = PropertyDescM.GetSkillBookDesc(seasonBBK, param, false, false, !string.IsNullOrEmpty(status));
                // The same precondition as case 30 applies: the skill book list needs at least
                // three lines for Insert at index 3.
                hpdescNext.Insert(3, string.Format(L.CALC_VIP_SHOP_GOODS_DESC_170, num));
                foreach (string itr_next in hpdescNext)
                {
                    // The line at index 2 is left without a newline, joining it to the count line
                    // inserted after it.
                    if (hpdescNext.IndexOf(itr_next) == 2)
                    {
                        desc = desc + itr_next;
                    }
                    else
                    {
                        desc = desc + itr_next + "\n";
                    }
                }
                break;
            }
            case 0x2b:
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_171, status, color);
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_172;
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_173, num);
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_174;
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_175, color);
                break;

            case 0x2c:
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_176, status, color);
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_177;
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_178, num);
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_179;
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_180, color);
                break;

            case 0x2d:
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_181, status, color);
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_182;
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_183, num);
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_184;
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_185, color);
                break;

            case 0x2e:
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_186, status, color);
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_187;
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_188, num);
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_189;
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_190, color);
                break;

            case 0x2f:
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_191, status, color);
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_192;
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_193, num);
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_194, color);
                break;

            // This case has the same layout as case 0x24. Its header, count and colour lines come
            // first, followed by five unformatted fixed lines.
            case 0x30:
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_195, status, color);
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_196, num);
                desc = desc + string.Format(L.CALC_VIP_SHOP_GOODS_DESC_197, color);
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_198;
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_199;
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_200;
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_201;
                desc = desc + L.CALC_VIP_SHOP_GOODS_DESC_202;
                break;
        }
        // Pieces are joined with + and nothing is added between them, so all line breaks come from
        // the L strings or the explicit "\n" in cases 30 and 0x2a.
        return desc;
    }

    /// <summary>
    /// Builds an ordered array of tier mappings, each holding an int "level" and a "prop" array.
    /// Scaling tiers hold [code, value], where value grows with how far skill_level passes the
    /// tier's threshold, or "?" below it. Fixed tiers at levels 10, 15, 20, 25 and 30 hold five
    /// ints and do not depend on skill_level.
    /// </summary>
    private static object CALC_VOID_SNAKE_PROP(int skill_level)
    {
        // upValue holds a fixed tier that has been built but not yet appended. It is set after
        // each fixed tier is built and cleared once that tier is added, and a fixed tier still
        // pending when the next one is built is overwritten and lost.
        LPCValue upValue = null;
        // value2 is the returned value, and every entry below is appended through prop_array,
        // which is taken from it.
        LPCValue value2 = LPCValueFactory.CreateArray();
        LPCArray prop_array = value2.AsArray;
        LPCValue prop_item1 = LPCValueFactory.CreateArray();
        LPCValue val_item1 = LPCValueFactory.CreateMapping();
        // First scaling tier, unlocked at level 1.
        prop_item1.AsArray.Add(LPCValueFactory.Create(0xad5));
        if (skill_level > 0)
        {
            // The value is 40 per skill level, so skill_level 7 gives 280. A skill_level of 0 or
            // below takes the "?" branch.
            prop_item1.AsArray.Add(LPCValueFactory.Create(skill_level * 40));
        }
        else
        {
            prop_item1.AsArray.Add(LPCValueFactory.Create("?"));
        }
        // Each mapping gets "level" before "prop". The level is the tier's unlock level, not the
        // current skill level.
        val_item1.AsMapping.Add("level", LPCValueFactory.Create(1));
        val_item1.AsMapping.Add("prop", prop_item1);
        prop_array.Add(val_item1);
        LPCValue prop_item2 = LPCValueFactory.CreateArray();
        LPCValue val_item2 = LPCValueFactory.CreateMapping();
        prop_item2.AsArray.Add(LPCValueFactory.Create(0xaeb));
        // This tier unlocks at 6 and counts levels past 5, so skill_level 7 gives (7 - 5) * 20 =
        // 40 and skill_level 5 gives "?".
        if (skill_level > 5)
        {
            prop_item2.AsArray.Add(LPCValueFactory.Create((skill_level - 5) * 20));
        }
        else
        {
            prop_item2.AsArray.Add(LPCValueFactory.Create("?"));
        }
        val_item2.AsMapping.Add("level", LPCValueFactory.Create(6));
        val_item2.AsMapping.Add("prop", prop_item2);
        prop_array.Add(val_item2);
        LPCValue prop_item3 = LPCValueFactory.CreateArray();
        LPCValue val_item3 = LPCValueFactory.CreateMapping();
        // This five-int prop is repeated in every fixed tier with only the last element changing,
        // from 1 at level 10 up to 5 at level 30.
        prop_item3.AsArray.Add(LPCValueFactory.Create(0x1255));
        prop_item3.AsArray.Add(LPCValueFactory.Create(200));
        prop_item3.AsArray.Add(LPCValueFactory.Create(0x5680));
        prop_item3.AsArray.Add(LPCValueFactory.Create(1));
        prop_item3.AsArray.Add(LPCValueFactory.Create(1));
        val_item3.AsMapping.Add("level", LPCValueFactory.Create(10));
        val_item3.AsMapping.Add("prop", prop_item3);
        upValue = val_item3;
        // Below level 11 the level-10 tier is appended in level order. From 11 on it stays pending
        // in upValue and gets one more chance after the level-11 tier.
        if ((skill_level < 11) && (upValue != null))
        {
            prop_array.Add(upValue);
            upValue = null;
        }
        LPCValue prop_item4 = LPCValueFactory.CreateArray();
        LPCValue val_item4 = LPCValueFactory.CreateMapping();
        prop_item4.AsArray.Add(LPCValueFactory.Create(520));
        // This tier counts levels past 10, so skill_level 13 gives (13 - 10) * 20 = 60.
        if (skill_level > 10)
        {
            prop_item4.AsArray.Add(LPCValueFactory.Create((skill_level - 10) * 20));
        }
        else
        {
            prop_item4.AsArray.Add(LPCValueFactory.Create("?"));
        }
        val_item4.AsMapping.Add("level", LPCValueFactory.Create(11));
        val_item4.AsMapping.Add("prop", prop_item4);
        prop_array.Add(val_item4);
        if ((skill_level < 15) && (upValue != null))
        {
            prop_array.Add(upValue);
            upValue = null;
        }
        LPCValue prop_item5 = LPCValueFactory.CreateArray();
        LPCValue val_item5 = LPCValueFactory.CreateMapping();
        prop_item5.AsArray.Add(LPCValueFactory.Create(0x1255));
        prop_item5.AsArray.Add(LPCValueFactory.Create(200));
        prop_item5.AsArray.Add(LPCValueFactory.Create(0x5680));
        prop_item5.AsArray.Add(LPCValueFactory.Create(1));
        prop_item5.AsArray.Add(LPCValueFactory.Create(2));
        val_item5.AsMapping.Add("level", LPCValueFactory.Create(15));
        val_item5.AsMapping.Add("prop", prop_item5);
        // Assigning here drops any fixed tier still pending. For example, at skill_level 15 the
        // level-10 tier is discarded at this point.
        upValue = val_item5;
        // The level-15 tier is appended in order below 16. For 16–19 it follows the level-16 tier,
        // and from 20 it is dropped.
        if ((skill_level < 0x10) && (upValue != null))
        {
            prop_array.Add(upValue);
            upValue = null;
        }
        LPCValue prop_item6 = LPCValueFactory.CreateArray();
        LPCValue val_item6 = LPCValueFactory.CreateMapping();
        prop_item6.AsArray.Add(LPCValueFactory.Create(13));
        if (skill_level > 15)
        {
            // This tier counts levels past 15 at 30 each, so skill_level 18 gives 90.
            prop_item6.AsArray.Add(LPCValueFactory.Create((skill_level - 15) * 30));
        }
        else
        {
            prop_item6.AsArray.Add(LPCValueFactory.Create("?"));
        }
        val_item6.AsMapping.Add("level", LPCValueFactory.Create(0x10));
        val_item6.AsMapping.Add("prop", prop_item6);
        prop_array.Add(val_item6);
        if ((skill_level < 20) && (upValue != null))
        {
            prop_array.Add(upValue);
            upValue = null;
        }
        LPCValue prop_item7 = LPCValueFactory.CreateArray();
        LPCValue val_item7 = LPCValueFactory.CreateMapping();
        prop_item7.AsArray.Add(LPCValueFactory.Create(0x1255));
        prop_item7.AsArray.Add(LPCValueFactory.Create(200));
        prop_item7.AsArray.Add(LPCValueFactory.Create(0x5680));
        prop_item7.AsArray.Add(LPCValueFactory.Create(1));
        prop_item7.AsArray.Add(LPCValueFactory.Create(3));
        val_item7.AsMapping.Add("level", LPCValueFactory.Create(0x14));
        val_item7.AsMapping.Add("prop", prop_item7);
        // The level-20 tier is handled the same way. It is added in order below 21, after the
        // level-21 tier for 21–24, and overwritten from 25 on.
        upValue = val_item7;
        if ((skill_level < 0x15) && (upValue != null))
        {
            prop_array.Add(upValue);
            upValue = null;
        }
        LPCValue prop_item8 = LPCValueFactory.CreateArray();
        LPCValue val_item8 = LPCValueFactory.CreateMapping();
        prop_item8.AsArray.Add(LPCValueFactory.Create(0xad5));
        if (skill_level > 20)
        {
            // This tier counts levels past 20 at 40 each, so skill_level 22 gives 80.
            prop_item8.AsArray.Add(LPCValueFactory.Create((skill_level - 20) * 40));
        }
        else
        {
            prop_item8.AsArray.Add(LPCValueFactory.Create("?"));
        }
        val_item8.AsMapping.Add("level", LPCValueFactory.Create(0x15));
        val_item8.AsMapping.Add("prop", prop_item8);
        prop_array.Add(val_item8);
        // The limit here is 25 (0x19), matching the level of the next fixed tier built below.
        if ((skill_level < 0x19) && (upValue != null))
        {
            prop_array.Add(upValue);
            upValue = null;
        }
        LPCValue prop_item9 = LPCValueFactory.CreateArray();
        LPCValue val_item9 = LPCValueFactory.CreateMapping();
        prop_item9.AsArray.Add(LPCValueFactory.Create(0x1255));
        prop_item9.AsArray.Add(LPCValueFactory.Create(200));
        prop_item9.AsArray.Add(LPCValueFactory.Create(0x5680));
        prop_item9.AsArray.Add(LPCValueFactory.Create(1));
        prop_item9.AsArray.Add(LPCValueFactory.Create(4));
        val_item9.AsMapping.Add("level", LPCValueFactory.Create(0x19));
        val_item9.AsMapping.Add("prop", prop_item9);
        upValue = val_item9;
        // The level-25 tier is added in order below 26 and after the level-26 tier for 26–29. From
        // 30 on it is lost, because no later step appends upValue.
        if ((skill_level < 0x1a) && (upValue != null))
        {
            prop_array.Add(upValue);
            upValue = null;
        }
        LPCValue prop_item10 = LPCValueFactory.CreateArray();
        LPCValue val_item10 = LPCValueFactory.CreateMapping();
        prop_item10.AsArray.Add(LPCValueFactory.Create(0xbb2));
        if (skill_level > 0x19)
        {
            // This tier counts levels past 25 at 60 each, so skill_level 28 gives 180.
            prop_item10.AsArray.Add(LPCValueFactory.Create((skill_level - 0x19) * 60));
        }
        else
        {
            prop_item10.AsArray.Add(LPCValueFactory.Create("?"));
        }
        val_item10.AsMapping.Add("level", LPCValueFactory.Create(0x1a));
        val_item10.AsMapping.Add("prop", prop_item10);
        prop_array.Add(val_item10);
        // This is the last chance for a pending tier. At skill_level 30 or above, the pending
        // level-25 tier stays in upValue and is never appended.
        if ((skill_level < 30) && (upValue != null))
        {
            prop_array.Add(upValue);
            upValue = null;
        }
        LPCValue prop_item11 = LPCValueFactory.CreateArray();
        LPCValue val_item11 = LPCValueFactory.CreateMapping();
        prop_item11.AsArray.Add(LPCValueFactory.Create(0x1255));
        prop_item11.AsArray.Add(LPCValueFactory.Create(200));
        prop_item11.AsArray.Add(LPCValueFactory.Create(0x5680));
        prop_item11.AsArray.Add(LPCValueFactory.Create(1));
        prop_item11.AsArray.Add(LPCValueFactory.Create(5));
        val_item11.AsMapping.Add("level", LPCValueFactory.Create(30));
        val_item11.AsMapping.Add("prop", prop_item11);
        // The level-30 tier is appended unconditionally without using upValue, so it always ends
        // the array.
        prop_array.Add(val_item11);
        // Worked examples of the resulting order. skill_level 12 gives levels 1, 6, 11, 10, 15,
        // 16, 20, 21, 25, 26, 30. skill_level 30 gives 1, 6, 11, 16, 21, 26, 30.
        return value2;
    }
}
