/*
 * Shows a system compensation panel whose reward cards come from ActivityM.sysCompensationReward.
 * That data takes one of two shapes, chosen by ActivityM.rewardType: for "AllUser",
 * compensate_info maps keys to amounts, and for "User" it holds attrib, equip, item and pet
 * sections. Each reward becomes a mapping with type, icon and desc for the base panel. Two notify
 * hooks, registered in Start under "CompensationReward" and removed in OnDestroy, refresh the
 * button, hint and reward list. allUserType, set while the AllUser list is built, decides how
 * amounts are read and which claim command GetReward sends. The button, menu hint and Init all
 * follow GetSysCompensationReward() > 0.
 */
using Logic;
using Logic.LPC;
using System;
using System.Collections.Generic;

public class SysCompensationReward : ActivityPanel
{
    public UILabel label;
    /// <summary>
    /// Keeps its last value when later data has no int type, and stays 0 until AllUser data
    /// supplies one; 0 makes GetReward send the user command.
    /// </summary>
    private int allUserType = 0; // 1为不按权重出，2为按权重出

    void Start()
    {
        // Only the image and label are set here; in this class the reward list is rebuilt when
        // either notify arrives.
        Scheduler.Call(() =>
        {
            InitImage();
            InitLabel();
            MsgM.RegisterDoneHook("MSG_NOTIFY_ALL_USER_COMPENSATE_INFO", "CompensationReward", (para, val) =>
            {
                UpdateRewardBtn();
                UpdateHint();
                InitReward();
            });
            // Both messages run the same refresh under the same owner key, which OnDestroy uses to
            // remove each one.
            MsgM.RegisterDoneHook("MSG_NOTIFY_USER_COMPENSATE_INFO", "CompensationReward", (para, val) =>
            {
                UpdateRewardBtn();
                UpdateHint();
                InitReward();
            });
        });
    }

    protected override void InitReward()
    {
        // Old item objects are removed only when a reward is pending and items exist;
        // DestroyImmediate removes them at once, before base.InitReward runs, and the list is then
        // cleared.
        if (ActivityM.GetSysCompensationReward() > 0 && items.Count > 0)
        {
            foreach (ActivityItem item in items)
            {
                DestroyImmediate(item.gameObject);
            }
            items.Clear();
        }
        base.InitReward();
        if (items != null && items.Count > 0)
        {
            // After each rebuild the first card is selected; an empty list leaves the selection
            // untouched.
            ItemSelected(items[0]);
        }
        InitLabel();
    }

    /// <summary>
    /// 当对象销毁时
    /// </summary>
    void OnDestroy()
    {
        MsgM.RemoveDoneHook("MSG_NOTIFY_ALL_USER_COMPENSATE_INFO", "CompensationReward");
        MsgM.RemoveDoneHook("MSG_NOTIFY_USER_COMPENSATE_INFO", "CompensationReward");
    }

    void InitLabel()
    {
        string strDesc = ActivityM.GetSysCompensationDesc();
        // A null or empty description falls back to the fixed localized text.
        if (!string.IsNullOrEmpty(strDesc))
        {
            label.text = strDesc;
        }
        else
        {
            label.text = L.ACTIVITYUI_PANEL_9_4;
        }
    }

    protected override LPCValue GetRewardData()
    {
        LPCValue bonusData = ActivityM.sysCompensationReward;
        LPCValue rewards = LPCValueFactory.CreateArray();;
        // Without a mapping that has compensate_info, or with a rewardType other than the two
        // handled, an empty array is returned.
        if (bonusData != null && bonusData.IsMapping && null != bonusData.AsMapping["compensate_info"])
        {
            if (ActivityM.rewardType == "AllUser") //针对所有玩家
            {
                // The type is read before GetAllUserReward runs, because that method decides
                // amounts by allUserType.
                if (bonusData.AsMapping["type"] != null && bonusData.AsMapping["type"].IsInt)
                {
                    allUserType = bonusData.AsMapping["type"].AsInt;
                }
                LPCValue bonus = bonusData.AsMapping["compensate_info"];
                rewards.AsArray.Append(GetAllUserReward(bonus));
            }
            else if (ActivityM.rewardType == "User")
            {
                // The whole bonus mapping is passed; GetUserReward reads compensate_info itself.
                rewards.AsArray.Append(GetUserReward(bonusData));
            }
        }
        
        return rewards;
    }

    protected override void UpdateRewardBtn()
    {
        if (ActivityM.GetSysCompensationReward() > 0)
        {
            EnableRewardBtn(true);
        }
        else
        {
            EnableRewardBtn(false);
        }
    }

    public override void UpdateHint()
    {
        if (ActivityM.GetSysCompensationReward() > 0)
        {
            UpdateMenuHint(1);
        }
        else
        {
            UpdateMenuHint(0);
        }
    }

    protected override void GetReward()
    {
        // Nothing is sent when rewardType is null or empty.
        if (string.IsNullOrEmpty(ActivityM.rewardType))
        {
            return;
        }
        // The all-user command goes out only for AllUser with type 1 or 2; AllUser with any other
        // type, including the default 0, and User both send the user command.
        if (ActivityM.rewardType.Equals("AllUser") && (allUserType == 1 || allUserType == 2))
        {
            Operation.CmdGetAllUserCompensate.Go();
        }
        else
        {
            Operation.CmdGetUserCompensate.Go();
        }
        // The newbie op is recorded for both commands.
        NewBie.RecordNewbieOp("GetActivityReward", "SysCompensation");
    }

    public override void Init()
    {
        if (ActivityM.GetSysCompensationReward() > 0)
        {
            menuHint.gameObject.SetActive(true);
        }
        else
        {
            menuHint.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Turns each key of the mapping into one item card. Icon defaults to the key, desc to empty,
    /// amount to 0 and color to gold. The branches below replace some of these, and the card text
    /// is L.SysCompensationReward_2 formatted with desc, amount and color.
    /// </summary>
    LPCArray GetAllUserReward(LPCValue bonus)
    {
        LPCValue rewards = LPCValueFactory.CreateArray();
        LPCMapping map = bonus.AsMapping;
        foreach (string key in map.Keys)
        {
            LPCValue reward = LPCValueFactory.CreateMapping();
            string strIcon = key;
            string strDesc = string.Empty;
            int amount = 0;
            string strColor = "[ffc75a]";

            // charge_vip and cross_chip only swap in a fixed icon; their desc stays empty and
            // amount stays 0.
            if (key == "charge_vip")
            {
                strIcon = "60023";
            }
            else if ( key == "cross_chip")
            {
                strIcon = "tournament_1";
            }
            else if (key == "lineage_chip")
            {
                LPCValue chipValue = bonus.AsMapping[key];
                // A lineage chip needs both ids. If either is missing, desc stays empty and amount
                // stays 0.
                if (chipValue != null && chipValue.IsMapping && chipValue.AsMapping["lineage_id"] != null && chipValue.AsMapping["chip_id"] != null)
                {
                    int chip_id = chipValue.AsMapping["chip_id"].AsInt;
                    int lineage_id = chipValue.AsMapping["lineage_id"].AsInt;
                    strDesc = string.Format(L.SysCompensationReward_1, LineageM.GetLineageName(lineage_id), chip_id, "[e4751b]");
                    // The stored amount is used only in type 1; otherwise, or when it is missing,
                    // CalCompensationcAmount derives it from the whole chip mapping.
                    if (allUserType == 1 && chipValue.AsMapping["amount"] != null)
                    {
                        amount = chipValue.AsMapping["amount"].AsInt;
                    }
                    else
                    {
                        amount = ActivityM.CalCompensationcAmount(chipValue);
                    }
                }
            }
            else if (key == "blacksmith_enchant")
            {
                LPCValue blacksmith = bonus.AsMapping["blacksmith_enchant"];
                if ( blacksmith != null && blacksmith.IsMapping)
                {
                    if (blacksmith.AsMapping["enchant_id"] != null)
                    {
                        int enchant_id = blacksmith.AsMapping["enchant_id"].AsInt;
                        // The first argument is true for enchant and false for enchase below, with
                        // the same id lookups otherwise; the item's own color replaces the
                        // default, so the final card text uses it too.
                        strIcon = ActivityM.GetBlacksmithIcon(true, enchant_id);
                        strColor = ColorLPC.GetNGUIColor(ColorLPC.GetColorString(ActivityM.GetBlacksmithColor(true, enchant_id)));
                        strDesc = string.Format("{0}{1}", strColor, ActivityM.GetBlacksmithName(true, enchant_id));
                    }
                    if (blacksmith.AsMapping["basic_amount"] != null)
                    {
                        // Both blacksmith keys take basic_amount as is and never go through
                        // CalCompensationcAmount.
                        amount = blacksmith.AsMapping["basic_amount"].AsInt;
                    }
                }
            }
            else if (key == "blacksmith_enchase")
            {
                LPCValue blacksmith = bonus.AsMapping["blacksmith_enchase"];
                if (blacksmith != null && blacksmith.IsMapping)
                {
                    if (blacksmith.AsMapping["enchase_id"] != null)
                    {
                        int enchant_id = blacksmith.AsMapping["enchase_id"].AsInt;
                        strIcon = ActivityM.GetBlacksmithIcon(false, enchant_id);
                        strColor = ColorLPC.GetNGUIColor(ColorLPC.GetColorString(ActivityM.GetBlacksmithColor(false, enchant_id)));
                        strDesc = string.Format("{0}{1}", strColor, ActivityM.GetBlacksmithName(false, enchant_id));
                    }
                    if (blacksmith.AsMapping["basic_amount"] != null)
                    {
                        amount = blacksmith.AsMapping["basic_amount"].AsInt;
                    }
                }
            }
            else
            { 
                List<string> listDesc = MysticalShopM.GetPropDesc(key);
                if (null != listDesc && listDesc.Count > 0)
                {
                    // The first line is gold and later ones go on new lines in grey, e.g. A and B
                    // give [ffc75a]A, a newline, then [d9d9d9]B.
                    foreach (string desc in listDesc)
                    {
                        if (string.IsNullOrEmpty(strDesc))
                        {
                            strDesc += string.Format("[ffc75a]{0}", desc);
                        }
                        else
                        {
                            strDesc += string.Format("\n[d9d9d9]{0}", desc);
                        }
                    }
                }
                if (string.IsNullOrEmpty(strDesc))
                {
                    // When the key has no description, the script formula builds one from the key.
                    strDesc = ScriptM.Formula<string>("CALC_SYS_COMPENSATION_REWARD_DESC", key);
                }
                // In type 1 the value is a plain int. Otherwise only a mapping value gives an
                // amount, and any other value leaves amount at 0.
                if (allUserType == 1)
                {
                    amount = bonus.AsMapping[key].AsInt;
                }
                else if (bonus.AsMapping[key].IsMapping)
                {
                    amount = ActivityM.CalCompensationcAmount(bonus.AsMapping[key]);
                }
            }

            // Every card built here is typed item, including the blacksmith ones.
            reward.AsMapping.Add("type", LPCValueFactory.Create("item"));
            reward.AsMapping.Add("icon", LPCValueFactory.Create(strIcon));

            reward.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.SysCompensationReward_2, strDesc, amount, strColor)));
            rewards.AsArray.Add(reward);
        }
        return rewards.AsArray;
    }

    /// <summary>
    /// Builds cards from the attrib, equip, item and pet sections of compensate_info, in that
    /// order; a missing or non-mapping compensate_info gives an empty array.
    /// </summary>
    LPCArray GetUserReward(LPCValue bonusInfo)
    {
        LPCValue rewards = LPCValueFactory.CreateArray();
        LPCValue bonus = bonusInfo.AsMapping["compensate_info"];
        if (bonus != null && bonus.IsMapping)
        {
            if (bonus.AsMapping["attrib"] != null && bonus.AsMapping["attrib"].IsMapping)
            {
                // The attrib cards replace the empty array and are built by GetAllUserReward with
                // the current allUserType, so they come first and the other sections append after
                // them.
                rewards.AsArray = GetAllUserReward(bonus.AsMapping["attrib"]);
            }

            if (bonus.AsMapping["equip"] != null && bonus.AsMapping["equip"].IsArray)
            {
                LPCArray equip = bonus.AsMapping["equip"].AsArray;
                if (equip.Count > 0)
                {
                    for (int k = 0; k < equip.Count; k++)
                    {
                        LPCValue item = equip[k];
                        // 取class_id
                        int equipClassId = 0;
                        string strTypeName = string.Empty;
                        if (item.AsMapping["type"] != null)
                        {
                            strTypeName = item.AsMapping["type"].AsString;
                        }
                        // darkgolden resolves the class id from id, suit resolves it from id and
                        // step, and any other or missing type reads class_id directly.
                        if (!string.IsNullOrEmpty(strTypeName))
                        {
                            if (strTypeName == "darkgolden")   //暗金装备
                            {
                                equipClassId = ActivityM.GetDarkEquipClassID(item.AsMapping["id"].AsInt);
                            }
                            else if (strTypeName == "suit")    //进阶装备
                            {
                                equipClassId = ActivityM.GetSuitEquipClassID(item.AsMapping["id"].AsInt, item.AsMapping["step"].AsInt);
                            }
                            else
                            {
                                equipClassId = item.AsMapping["class_id"].AsInt;
                            }
                        }
                        else
                        {
                            equipClassId = item.AsMapping["class_id"].AsInt;
                        }
                        //生成奖励小项
                        if ( equipClassId > 0)
                        {
                            LPCValue equipReward = LPCValueFactory.CreateMapping();
                            string strShowDesc = string.Empty;
                            // 装备名称
                            List<string> listDesc = GetItemDesc(equipClassId);
                            // Each description line ends with a newline, so the desc is the
                            // colored name followed by the sell price line.
                            if (null != listDesc && listDesc.Count > 0)
                            {
                                foreach (string desc in listDesc)
                                {
                                    strShowDesc += desc + "\n";
                                }
                            }
                            equipReward.AsMapping.Add("type", LPCValueFactory.Create("equip"));
                            equipReward.AsMapping.Add("icon", LPCValueFactory.Create(GetIconId(equipClassId)));

                            equipReward.AsMapping.Add("desc", LPCValueFactory.Create(strShowDesc));
                            rewards.AsArray.Add(equipReward);
                        }
                    }
                }
            }

            if (bonus.AsMapping["item"] != null && bonus.AsMapping["item"].IsArray)
            {
                LPCArray items = bonus.AsMapping["item"].AsArray;
                if (items.Count > 0)
                {
                    for (int j = 0; j < items.Count; j++)
                    {
                        LPCValue item = items[j];
                        // Item entries without class_id are skipped.
                        if (item.AsMapping["class_id"] != null)
                        {
                            int iClassId = item.AsMapping["class_id"].AsInt;
                            string strIcon = string.Empty;
                            string strDesc = string.Empty;
                            // For this class id the icon and text come from the entry's skill
                            // fields. Without skill_id the icon stays empty; without skill_id or
                            // skill_level the text stays empty; either way the card is still
                            // added.
                            if (iClassId == 54507)
                            {
                                int skillId = -1;
                                if (item.AsMapping["skill_id"] != null)
                                {
                                    skillId = item.AsMapping["skill_id"].AsInt;
                                }
                                if (skillId != -1)
                                {
                                    strIcon = SkillM.GetSkillBookIcon(skillId);
                                }

                                // 技能描述
                                string strSkillDesc = string.Empty;
                                Dictionary<string, string> itemInfo = ItemM.GetDescTable(iClassId);
                                
                                int skillLevel = -1;
                                if (item != null && item.AsMapping["skill_level"] != null)
                                {
                                    skillLevel = item.AsMapping["skill_level"].AsInt;
                                }
                                if (skillId != -1 && skillLevel != -1)
                                {
                                    // The skill name comes from the skill info's name field, empty
                                    // if absent, and the text also uses the item's own name from
                                    // its description table.
                                    Dbase dbaseSkill = SkillM.GetSkillInfo(skillId);
                                    string skillName = dbaseSkill.Query("name", string.Empty);
                                    // skillLevel indexes skillLevelDesc directly and also picks
                                    // the skill color.
                                    string skillLevelName = SkillM.skillLevelDesc[skillLevel];
                                    string skillColor = SkillM.GetSkillColor(skillLevel);
                                    strSkillDesc = string.Format(L.RewardDialog_2, skillColor, itemInfo["name"], skillName, skillLevelName);
                                    strDesc += string.Format("{0}\n", strSkillDesc);
                                }
                            }
                            else
                            {
                                strIcon = GetIconId(iClassId);
                                // 道具名称
                                List<string> listDesc = GetItemDesc(iClassId);
                                if (null != listDesc && listDesc.Count > 0)
                                {
                                    foreach (string desc in listDesc)
                                    {
                                        strDesc += desc + "\n";
                                    }
                                }

                                // A lineage_id puts the lineage name in front of the item text.
                                if (item.AsMapping["lineage_id"] != null)
                                {
                                    strDesc = string.Format("{0}的{1}", LineageM.GetLineageName(item.AsMapping["lineage_id"].AsInt), strDesc);
                                }
                            }

                            LPCValue itemReward = LPCValueFactory.CreateMapping();
                            itemReward.AsMapping.Add("type", LPCValueFactory.Create("item"));
                            itemReward.AsMapping.Add("icon", LPCValueFactory.Create(strIcon));
                            itemReward.AsMapping.Add("desc", LPCValueFactory.Create(strDesc));
                            rewards.AsArray.Add(itemReward);
                        }
                    }
                }
            }

            if (bonus.AsMapping["pet"] != null)
            {
                int classId = 0;
                // A mapping gives one class id. For an array the loop overwrites classId, so only
                // the last pet counts, e.g. class ids 3 then 7 give one card for 7.
                if (bonus.AsMapping["pet"].IsMapping && bonus.AsMapping["pet"].AsMapping["class_id"] != null)
                {
                    classId = bonus.AsMapping["pet"].AsMapping["class_id"].AsInt;
                }
                else if (bonus.AsMapping["pet"].IsArray)
                {
                    LPCArray pets = bonus.AsMapping["pet"].AsArray;
                    if (pets.Count > 0 )
                    {
                        for (int k = 0; k < pets.Count; k++)
                        {
                            LPCValue item = pets[k];
                            classId = item.AsMapping["class_id"].AsInt;
                        }
                    }
                }
                if (classId > 0)
                {
                    string strDesc = GetPetDesc(classId);

                    LPCValue petReward = LPCValueFactory.CreateMapping();
                    petReward.AsMapping.Add("type", LPCValueFactory.Create("pet"));
                    // Pet cards use the class id itself as the icon value, while item and equip
                    // cards use a string.
                    petReward.AsMapping.Add("icon", LPCValueFactory.Create(classId));
                    petReward.AsMapping.Add("desc", LPCValueFactory.Create(strDesc));
                    rewards.AsArray.Add(petReward);
                }
            }
        }
        return rewards.AsArray;
    }

    /// <summary>
    /// Returns the colored name and a sell price line, read from sell_price/money with 0 as
    /// default, or an empty list when the description table has no name.
    /// </summary>
    List<string> GetItemDesc(int iClassId)
    {
        List<string> result = new List<string>();
        Dictionary<string, string> itemInfo = ItemM.GetDescTable(iClassId);
        if (itemInfo.ContainsKey("name"))
        {
            string color = ColorLPC.GetNGUIColor(itemInfo["color"]);
            result.Add(color + itemInfo["name"]);
            int price = 0;
            Dbase dbaseBase = PropertyM.QueryItemBase(iClassId);
            price = dbaseBase.Query("sell_price/money", 0);
            result.Add(string.Format(L.PropertyDescM_40, "[d9d9d9]", price));
        }

        return result;
    }

    /// <summary>
    /// The pet table is searched before the monster table, and an empty string comes back when
    /// neither has the class id.
    /// </summary>
    string GetPetDesc(int classId)
    {
        IRow row;
        row = GameConfig_ios_pet.instance.FindByKey("class_id", classId);
        if (row != null)
        {
            return row.Query<string>("name");
        }
        row = GameConfig_monster.instance.FindByKey("class_id", classId);
        if (row != null)
        {
            return row.Query<string>("name");
        }
        return string.Empty;
    }

    /// <summary>
    /// The icon attribute is read as an int and turned into its decimal string.
    /// </summary>
    string GetIconId(int classId)
    {
        return PropertyM.BasicQuery(classId, "icon").AsInt.ToString();
    }
}
