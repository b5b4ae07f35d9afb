/*
 * Supplies blacksmith UI data. Static lookups read the enchant and enchase config tables by id and
 * turn rows into names, icons, NGUI color tags, tier labels and formatted effect text; other
 * methods return counters read from the current user. Color decides the tier label:
 * GetPropertyColor or GetEnchaseColor picks a tag, and color2Char maps that tag to a localized
 * label, so the two must stay in step. The effect builders parse a config column into an LPCValue
 * array, format each entry with PropM and wrap the result in localized templates.
 * GetBlacksmithDesc puts these pieces together into the lines shown for one item.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using Logic.LPC;

namespace Logic
{
    public class BlackSmithUIM
    {
        /// <summary>
        /// 功能开关
        /// </summary>
        public static bool isOpen = true;
        /// <summary>
        /// 装备强化孔需要开放的等级
        /// </summary>
        public static List<int> totem = new List<int>()
        {
            totemIdentified,
            totemEnchant,
            totemEnchase,
            totemRefine
        };
        /// <summary>
        /// 与totem变量中的值相对应
        /// </summary>
        public static List<int> totem2pos = new List<int>()
        {
            5,
            15,
            25,
            35,
            45
        };
        /// <summary>
        /// totem reads these constants. Because they are const, they already have their values when
        /// the static list above is built, even though they appear after it.
        /// </summary>
        public const int totemIdentified = 10;
        public const int totemEnchant = 20;
        public const int totemEnchase = 30;
        public const int totemRefine = 40;

        public const int smeltConsume = 10;
        public const int smeltGain = 1;

        /// <summary>
        /// The count shown in the enchase decompose line that GetBlacksmithDesc builds.
        /// </summary>
        public const int decomposeNum = 20;
        /// <summary>
        /// Quality tiers from lowest to highest. GetPropertyNextColor steps one place along this
        /// list, so the order matters.
        /// </summary>
        private static List<string> color = new List<string>()
        {
            "[d9d9d9]",//绿色
            "[46bfb8]",//蓝色
            "[ffc75a]",//橙色
            "[e4751b]"//红色
        };
        /// <summary>
        /// The grey tag and the lowest-tier tag map to the same label, because GetPropertyColor
        /// turns the lowest tier into grey and GetColorLevel must still find it. Any tag outside
        /// these five keys makes the indexer throw.
        /// </summary>
        private static Dictionary<string, object> color2Char = GameUtil.NewMapping("[8e8e8e]", L.BlackSmithUIM_1,
                                                                                        "[d9d9d9]", L.BlackSmithUIM_1,
                                                                                        "[46bfb8]", L.BlackSmithUIM_2,
                                                                                        "[ffc75a]", L.BlackSmithUIM_3,
                                                                                        "[e4751b]", L.BlackSmithUIM_4);
        /// <summary>
        /// Only the three upper tiers have labels here.
        /// </summary>
        public static Dictionary<string, object> decomposeColor2Char = GameUtil.NewMapping("[46bfb8]", L.BlackSmith_21,
                                                                                        "[ffc75a]", L.BlackSmith_22,
                                                                                        "[e4751b]", L.BlackSmith_23);

        /// <summary>
        /// Returns the row count of the enchant table, or 0 while that table is not loaded.
        /// </summary>
        public static int GetMaxEnchantNum()
        {
            if (GameConfig_blacksmith_enchant.instance != null)
            {
                return GameConfig_blacksmith_enchant.instance.Count;
            }
            return 0;
        }

        public static int GetMaxEnchaseNum()
        {
            if (GameConfig_blacksmith_enchase.instance != null)
            {
                return GameConfig_blacksmith_enchase.instance.Count;
            }
            return 0;
        }

        /// <summary>
        /// Looks the property up by its id column. An unknown id gives an empty name, not an error.
        /// </summary>
        public static string GetPropertyName(int PropId)
        {
            IRow row = GameConfig_blacksmith_enchant.instance.FindByKey("id", PropId);
            if (row == null)
            {
                return string.Empty;
            }
            return row.Query<string>("name");
        }

        /// <summary>
        /// The lowest tier is shown in grey instead of its own tag. A missing row returns the
        /// lowest-tier tag itself, not the grey one.
        /// </summary>
        public static string GetPropertyColor(int PropId)
        {
            IRow row = GameConfig_blacksmith_enchant.instance.FindByKey("id", PropId);
            if (row == null)
            {
                return "[d9d9d9]";
            }
            if (ColorLPC.GetNGUIColor(row.Query<int>("color")) == "[d9d9d9]")
            {
                return "[8e8e8e]";
            }
            return ColorLPC.GetNGUIColor(row.Query<int>("color"));
        }

        public static string GetPropertyNextColor(int PropId)
        {
            IRow row = GameConfig_blacksmith_enchant.instance.FindByKey("id", PropId);
            if (row == null)
            {
                return "[d9d9d9]";
            }
            // Moves up one tier and stops at the top. Blue [46bfb8] at index 1 gives orange
            // [ffc75a]. Red at index 3 gives min(4, 3) = 3, so red again. A tag not in the list
            // has index -1 and gives the first entry.
            int index = Math.Min(color.IndexOf(ColorLPC.GetNGUIColor(row.Query<int>("color"))) + 1, color.Count - 1);
            return color[index];
        }

        public static string GetColorLevel(int PropId)
        {
            return color2Char[GetPropertyColor(PropId)].ToString();
        }

        public static string GetColorNextLevel(int PropId)
        {
            return color2Char[GetPropertyNextColor(PropId)].ToString();
        }

        public static string GetPropertyIcon(int PropId)
        {
            IRow row = GameConfig_blacksmith_enchant.instance.FindByKey("id", PropId);
            if (row == null)
            {
                return string.Empty;
            }
            return row.Query<string>("icon");
        }

        /// <summary>
        /// Parses the attack column text into an LPCValue. A missing row gives null, which the
        /// description builder turns into an empty string.
        /// </summary>
        public static LPCValue GetPropertyAttack(int PropId, int totalNum)
        {
            IRow row = GameConfig_blacksmith_enchant.instance.FindByKey("id", PropId);
            if (row == null)
            {
                return null;
            }
            return LPCRestoreString.RestoreFromString(row.Query<string>("attack"));
        }

        public static string GetPropertyAttackDasc(int PropId, int totalNum = 1)
        {
            LPCValue lpc = GetPropertyAttack(PropId, totalNum);
            if (lpc == null || !lpc.IsArray)
            {
                return string.Empty;
            }
            string dasc = string.Empty;
            for (int i = 0; i < lpc.AsArray.Count; ++i)
            {
                if (i > 0)
                {
                    dasc += L.BlackSmithUIM_11;
                }
                // Before the fourth entry, an extra BlackSmithUIM_29 piece follows the usual
                // separator.
                if (i == 3)
                {
                    dasc += L.BlackSmithUIM_29;
                }
                // Scales the entry's second item in place, so totalNum 3 turns 10 into 30. Here
                // the item must be an int, unlike in GetPropertyAssistDasc.
                lpc.AsArray[i].AsArray[1].AsInt *= totalNum;
                dasc += PropM.GetPropDesc(lpc.AsArray[i]);
            }
            if (!string.IsNullOrEmpty(dasc))
            {
                // Wraps the text in BlackSmithUIM_22 with a grey lead-in, a label that switches to
                // BlackSmithUIM_28 when totalNum is above 1, and the property's display color. An
                // empty array leaves the result empty.
                dasc = string.Format(L.BlackSmithUIM_22, "[d9d9d9]", L.BlackSmithUIM_6
                                                , string.Format(totalNum > 1 ? L.BlackSmithUIM_28 : L.BlackSmithUIM_7, L.BlackSmithUIM_8)
                                                , GetPropertyColor(PropId), dasc);
            }
            return dasc;
        }

        public static LPCValue GetPropertyDefense(int PropId, int totalNum)
        {
            IRow row = GameConfig_blacksmith_enchant.instance.FindByKey("id", PropId);
            if (row == null)
            {
                return null;
            }
            return LPCRestoreString.RestoreFromString(row.Query<string>("defense"));
        }

        /// <summary>
        /// Same layout as the attack description, but it reads the defense column and uses
        /// BlackSmithUIM_9 as the label.
        /// </summary>
        public static string GetPropertyDefenseDasc(int PropId, int totalNum = 1)
        {
            LPCValue lpc = GetPropertyDefense(PropId, totalNum);
            if (lpc == null || !lpc.IsArray)
            {
                return string.Empty;
            }
            string dasc = string.Empty;
            for (int i = 0; i < lpc.AsArray.Count; ++i)
            {
                if (i > 0)
                {
                    dasc += L.BlackSmithUIM_11;
                }
                if (i == 3)
                {
                    dasc += L.BlackSmithUIM_29;
                }
                lpc.AsArray[i].AsArray[1].AsInt *= totalNum;
                dasc += PropM.GetPropDesc(lpc.AsArray[i]);
            }
            if (!string.IsNullOrEmpty(dasc))
            {
                dasc = string.Format(L.BlackSmithUIM_22, "[d9d9d9]", L.BlackSmithUIM_6
                                                , string.Format(totalNum > 1 ? L.BlackSmithUIM_28 : L.BlackSmithUIM_7, L.BlackSmithUIM_9)
                                                , GetPropertyColor(PropId), dasc);
            }
            return dasc;
        }

        public static LPCValue GetPropertyAssist(int PropId, int totalNum)
        {
            IRow row = GameConfig_blacksmith_enchant.instance.FindByKey("id", PropId);
            if (row == null)
            {
                return null;
            }
            return LPCRestoreString.RestoreFromString(row.Query<string>("assist"));
        }

        public static string GetPropertyAssistDasc(int PropId, int totalNum = 1)
        {
            LPCValue lpc = GetPropertyAssist(PropId, totalNum);
            if (lpc == null || !lpc.IsArray)
            {
                return string.Empty;
            }
            string dasc = string.Empty;
            for (int i = 0; i < lpc.AsArray.Count; ++i)
            {
                if (i > 0)
                {
                    dasc += L.BlackSmithUIM_11;
                }
                if (i == 3)
                {
                    dasc += L.BlackSmithUIM_29;
                }
                // Assist values may be ints or floats, and each is scaled by totalNum in its own
                // type. A value of any other type is formatted without scaling.
                if (lpc.AsArray[i].AsArray[1].IsInt)
                {
                    lpc.AsArray[i].AsArray[1].AsInt *= totalNum;
                }else if (lpc.AsArray[i].AsArray[1].IsFloat)
                {
                    lpc.AsArray[i].AsArray[1].AsFloat *= totalNum;
                }
                dasc += PropM.GetPropDesc(lpc.AsArray[i]);
            }
            if (!string.IsNullOrEmpty(dasc))
            {
                dasc = string.Format(L.BlackSmithUIM_22, "[d9d9d9]", L.BlackSmithUIM_6
                                                , string.Format(totalNum > 1 ? L.BlackSmithUIM_28 : L.BlackSmithUIM_7, L.BlackSmithUIM_10)
                                                , GetPropertyColor(PropId), dasc);
            }
            return dasc;
        }

        public static string GetEnchaseName(int id)
        {
            IRow row = GameConfig_blacksmith_enchase.instance.FindByKey("id", id);
            if (row == null)
            {
                return string.Empty;
            }
            return row.Query<string>("name");
        }

        /// <summary>
        /// Unlike the enchant lookup, a missing enchase row falls back to the blue tag, and the
        /// lowest tier is not turned grey.
        /// </summary>
        public static string GetEnchaseColor(int id)
        {
            IRow row = GameConfig_blacksmith_enchase.instance.FindByKey("id", id);
            if (row == null)
            {
                return "[46bfb8]";
            }
            return ColorLPC.GetNGUIColor(row.Query<int>("color"));
        }

        public static string GetEnchaseColorLevel(int id)
        {
            return color2Char[GetEnchaseColor(id)].ToString();
        }

        public static int GetEnchaseSort(int id)
        {
            IRow row = GameConfig_blacksmith_enchase.instance.FindByKey("id", id);
            if (row == null)
            {
                return 0;
            }
            return row.Query<int>("sort");
        }

        public static string GetEnchaseIcon(int id)
        {
            IRow row = GameConfig_blacksmith_enchase.instance.FindByKey("id", id);
            if (row == null)
            {
                return string.Empty;
            }
            return row.Query<string>("icon");
        }

        public static LPCValue GetEnchaseProp(int id)
        {
            IRow row = GameConfig_blacksmith_enchase.instance.FindByKey("id", id);
            if (row == null)
            {
                return null;
            }
            return LPCRestoreString.RestoreFromString(row.Query<string>("attribute"));
        }

        public static string GetEnchasePropDasc(int id, bool isRewardDialog = false)
        {
            LPCValue lpc = GetEnchaseProp(id);
            if (lpc == null || !lpc.IsArray)
            {
                return string.Empty;
            }
            string dasc = string.Empty;
            for (int i = 0; i < lpc.AsArray.Count; ++i)
            {
                if (i > 0)
                {
                    dasc += L.BlackSmithUIM_11;
                }
                dasc += PropM.GetPropDesc(lpc.AsArray[i]);
            }
            if (!string.IsNullOrEmpty(dasc))
            {
                // The reward dialog uses the BlackSmithUIM_25 template. Everywhere else, the color
                // tag, BlackSmithUIM_6 and the text are simply joined.
                dasc = isRewardDialog ? string.Format(L.BlackSmithUIM_25, GetEnchaseColor(id), dasc)
                    : string.Format("{0}{1}{2}", GetEnchaseColor(id), L.BlackSmithUIM_6, dasc);
            }
            return dasc;
        }

        public static LPCValue GetEnchasePos(int id)
        {
            IRow row = GameConfig_blacksmith_enchase.instance.FindByKey("id", id);
            if (row == null)
            {
                return null;
            }
            return LPCRestoreString.RestoreFromString(row.Query<string>("position"));
        }

        public static string GetEnchasePosDasc(int id, bool isRewardDialog = false)
        {
            LPCValue lpc = GetEnchasePos(id);
            if (lpc == null)
            {
                return string.Empty;
            }
            string dasc = string.Empty;
            // For a position array, each slot is named through EquipM.pos2type and the names are
            // joined with BlackSmithUIM_18. A value that is not an array gives a fixed text
            // instead.
            if (lpc.IsArray)
            {
                for (int i = 0; i < lpc.AsArray.Count; ++i)
                {
                    if (i > 0)
                    {
                        dasc += L.BlackSmithUIM_18;
                    }
                    dasc += isRewardDialog ? EquipM.pos2type[lpc.AsArray[i].AsString].ToString()
                                            : EquipM.pos2type[lpc.AsArray[i].AsString].ToString();
                }
                if (!string.IsNullOrEmpty(dasc))
                {
                    dasc = isRewardDialog ? string.Format(L.BlackSmithUIM_23, dasc) : string.Format(L.BlackSmithUIM_20, dasc);
                }
            }
            else
            {
                dasc = isRewardDialog ? L.BlackSmithUIM_24 : L.BlackSmithUIM_21;
            }
            return dasc;
        }

        public static int GetGemGambleTime()
        {
            int vipLevel = VipM.GetUserVipRankLevel();
            // Remaining gem gambles are the VIP-based maximum from the formula minus the count
            // already used under "gem": a maximum of 5 with 2 used gives 3. Nothing clamps the
            // result, so using more than the maximum gives a negative number.
            int gambleTime = ScriptM.Formula<int>("CALC_ENCHANT_GAMBLE_MAX_NUM", vipLevel, "gem");
            LPCValue gambleData = ME.user.Query("enchant_gamble_time");
            if (gambleData != null && gambleData.IsMapping && gambleData.AsMapping.ContainsKey("gem"))
            {
                gambleTime -= gambleData.AsMapping["gem"].AsInt;
            }
            return gambleTime;
        }

        public static int GetFreeGambleTime()
        {
            int vipLevel = VipM.GetUserVipRankLevel();
            // The same calculation for the "free" counter.
            int gambleTime = ScriptM.Formula<int>("CALC_ENCHANT_GAMBLE_MAX_NUM", vipLevel, "free");
            LPCValue gambleData = ME.user.Query("enchant_gamble_time");
            if (gambleData != null && gambleData.IsMapping && gambleData.AsMapping.ContainsKey("free"))
            {
                gambleTime -= gambleData.AsMapping["free"].AsInt;
            }
            return gambleTime;
        }

        public static bool GetGemFreeGamble()
        {
            // Returns true when the stored next-free time is not later than server time, so an
            // equal time counts as available.
            if (ME.user.Query<int>("gem_buy_enchant_free_time") > Communicate.ServerTime)
                return false;
            return true;
        }

        public static bool GetMoneyFreeGamble()
        {
            if (ME.user.Query<int>("money_buy_enchant_free_time") > Communicate.ServerTime)
                return false;
            return true;
        }

        public static List<string> GetBlacksmithDesc(int propId, string bagType)
        {
            List<string> result = new List<string>();
            // An id of 0 or below, or a bag type other than "enchant" or "enchase", gives an empty
            // list.
            if (propId > 0)
            {
                if (bagType == "enchant")
                {
                    result.Add(string.Format(L.BlackSmithUIM_5, GetPropertyColor(propId), GetPropertyName(propId), GetColorLevel(propId)));
                    // The next-tier line is left out for the top tier.
                    if (GetPropertyColor(propId) != "[e4751b]")
                    {
                        result.Add(string.Format("{0}{1}{2}", "[d9d9d9]", L.BlackSmithUIM_13, (string.Format(L.BlackSmithUIM_15, GetColorNextLevel(propId)))));
                    }
                    // Each description is added even when it is an empty string, so every branch
                    // has a fixed count: four or five lines for enchant, four for enchase.
                    result.Add(GetPropertyAttackDasc(propId));
                    result.Add(GetPropertyDefenseDasc(propId));
                    result.Add(GetPropertyAssistDasc(propId));
                }
                else if (bagType == "enchase")
                {
                    result.Add(string.Format(L.BlackSmithUIM_26, GetEnchaseColor(propId), GetEnchaseName(propId), GetEnchaseColorLevel(propId)));
                    result.Add(string.Format("{0}{1}{2}", "[d9d9d9]", L.BlackSmithUIM_16, GetEnchasePosDasc(propId)));
                    result.Add(string.Format("{0}{1}{2}", "[d9d9d9]", L.BlackSmithUIM_17, (string.Format(L.BlackSmith_13, decomposeNum))));
                    result.Add(GetEnchasePropDasc(propId));
                }
            }
            return result;
        }
    }
}
