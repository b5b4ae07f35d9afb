/*
 * Drives the totem panel of the baggage screen. Each key of EquipM.type2pos names a child slot.
 * Clicking a slot sets pos and selected, and the selected setter adds the upgrade button and calls
 * SetBonusBtn, which shows or clears the reward button and rebuilds the description. Totem levels
 * come from the user's "totem" mapping (position to level) and bonus state from "totem_bonus".
 * Trigger fields registered in Awake re-run OnTotemChanged and SetBonusBtn when either field
 * changes, and OnDestroy removes them. Upgrade clicks are throttled and checked by CheckUpgrade
 * before a command is sent.
 */
using UnityEngine;
using System.Collections.Generic;
using Logic;
using LPC = Logic.LPC;

public class BaggageTotemContainer : MonoBehaviour
{
    /// <summary>
    /// Position of the last clicked slot, looked up in type2pos by the slot's object name. It stays
    /// empty until a click, so curLevel reads 0 before then.
    /// </summary>
    string pos = string.Empty;
    public CButton btnUpgrade;

    /// <summary>
    /// Read afresh from the user's "totem" mapping on every access. It is 0 when the field is
    /// missing, is not a mapping, or has no entry for pos. This is the same lookup as
    /// GetLevByEquipPos, bound to the current pos.
    /// </summary>
    private int curLevel
    {
        get
        {

            Logic.LPC.LPCValue dataTotem = Logic.ME.user.Query("totem");
            int totem_level = 0;
            if (dataTotem != null && dataTotem.IsMapping)
            {
                if (dataTotem.AsMapping.ContainsKey(pos))
                {
                    totem_level = dataTotem.AsMapping[pos].AsInt;
                }
            }
            return totem_level;
        }
    }

    void Awake()
    {
        // The trigger names registered here must match the names removed in OnDestroy.
        Scheduler.Call(delegate()
        {
            Logic.ME.user.dbase.RegisterTriggerField("BaggageTotemContainer", new[] { "totem" }, new Task(OnTotemChanged));
            Logic.ME.user.dbase.RegisterTriggerField("BaggageTotemContainertotem_bonus", new[] { "totem_bonus" }, new Task(SetBonusBtn));
            

            // Each handler maps the clicked object's name back to a position. pos is assigned
            // before selected because the setter reaches SetBonusBtn, which reads curLevel and so
            // depends on pos.
            foreach (string key in Logic.EquipM.type2pos.Keys)
            {
                CButton btn = U3DUtil.FindChild(gameObject, key).GetComponent<CButton>();
                btn.ClickHandler += delegate(GameObject sender) 
                {
                    pos = Logic.EquipM.type2pos[sender.name] as string;
                    selected = sender.GetComponent<TotemItemUI>();
                };
            }
        });
    }

    void SetBtnAndDesc()
    {
        // The upgrade button's callback ignores its index and upgrades whatever pos holds at click
        // time.
        BaggageUI.instance.info.AddButton(BaggageUI.instance.btUpgrade, (index) => { BtnUpgradeClick(null); });
        SetBonusBtn(null, null);
    }

    /// <summary>
    /// Returns empty unless the blacksmith flag is set and the level is at most 90. From level 10
    /// up, it uses the bonus level returned by CALC_TOTEM_BONUS_ENABLE. If that level is reached it
    /// uses the _7 prefix, otherwise _8 formatted with that level (level 25 with a returned level
    /// of 30 gives _8 with 30). Below 10 it describes the level-10 bonus.
    /// </summary>
    private string GetBonusDesc()
    {
        if (Logic.BlackSmithUIM.isOpen == true && curLevel <= 90)
        {
            Logic.LPC.LPCValue calcBonus = null;
            if (curLevel >= 10)
            {
                calcBonus = ScriptM.Formula<Logic.LPC.LPCValue>("CALC_TOTEM_BONUS_ENABLE", curLevel, Logic.ME.user.Query("totem_bonus"), pos);
                if (calcBonus != null && calcBonus.IsMapping && calcBonus.AsMapping["level"] != null)
                {
                    if (calcBonus.AsMapping["level"].AsInt <= curLevel)
                    {
                        return L.BaggageTotemContainer_7 + calcBonus.AsMapping["desc"].AsString;
                    }
                    else
                    {
                        return string.Format(L.BaggageTotemContainer_8, calcBonus.AsMapping["level"].AsInt) + calcBonus.AsMapping["desc"].AsString;
                    }
                }
            }
            else
            {
                calcBonus = ScriptM.Formula<Logic.LPC.LPCValue>("CALC_TOTEM_BONUS_INFO", 10);
                if (calcBonus != null && calcBonus.IsMapping)
                {
                    return L.BaggageTotemContainer_9 + calcBonus.AsMapping["desc"].AsString;
                }
            }
        }        
        return string.Empty;
    }

    /// <summary>
    /// The parameters are ignored, so this works both as a trigger callback and as a direct call.
    /// The reward button shows when CALC_TOTEM_BONUS_ENABLE reports a "level" at or below curLevel.
    /// </summary>
    void SetBonusBtn(object para,object []list)
    {
        Logic.LPC.LPCValue data = Logic.ME.user.Query("totem_bonus");
        bool bShow = false;
        Logic.LPC.LPCValue calcRet = ScriptM.Formula<Logic.LPC.LPCValue>("CALC_TOTEM_BONUS_ENABLE", curLevel, data, pos);
        if (calcRet != null && calcRet.IsMapping && calcRet.AsMapping["level"] != null)
        {
            if (calcRet.AsMapping["level"].AsInt <= curLevel)
            {
                bShow = true;
            }
        }
        string color = ScriptM.Formula<string>("CALC_BAG_TOTEM_COLOR",curLevel);

        if (bShow)
        {
            // Button index 2 holds the reward button. The check stops it being added twice, and
            // the effect is attached only when it is newly added.
            if (!BaggageUI.instance.info.isExsitButton(2))
            {
                GameObject eb = BaggageUI.instance.info.AddButton(BaggageUI.instance.btReward, (index) => { BtnRewardClick(null); });
                if (eb != null)
                {
                    EffectHintTool.Get(eb).AttachEffect("EffectPrefabs/ep_ef_ui_008_1", eb.transform, new Vector3(-162.5f, 49, -10), new Vector3(1,1,1));
                }
            }
        }
        else
        {
            if (BaggageUI.instance.info.isExsitButton(2))
            {
                BaggageUI.instance.info.ClearButton(2);
            }
        }
        // The description below requires _selected to be set. Until a slot has been clicked, it is
        // skipped.
        if (_selected == null)
        {
            return;
        }
        List<string> desc = PropertyDescM.GetTotemDesc(Logic.EquipM.type2pos[_selected.name] as string);
        string bonusInfo = GetBonusDesc();

        string equipName = Logic.EquipM.GetEquipNameByPos((string)Logic.EquipM.type2pos[_selected.name]);
        
        // The formula result minus 100, shown to one decimal. For example, 112.5 is shown as
        // "12.5".
        float scale = ScriptM.Formula<float>("CALC_EQUIP_RANK_EFFECT", curLevel) - 100;
        
        // At 90, the cap that CheckUpgrade enforces, there is no next-level preview. Below 90 the
        // current line comes first, then the bonus, then the next level and the next bonus
        // milestone in grey.
        if (curLevel == 90)
        {
            if (bShow)
            {
                desc.Add(bonusInfo);

            }
            desc.Add(string.Format(L.PropertyDescM_4, color, equipName, scale.ToString("f1")));
        }
        else
        {
            desc.Add(string.Format(L.PropertyDescM_5, color, equipName, scale.ToString("f1")));
            if (bShow)
            {
                desc.Add(bonusInfo);
            }

           
            float nextScale = ScriptM.Formula<float>("CALC_EQUIP_RANK_EFFECT", curLevel + 1) - 100;
            string nextInfo = string.Format(L.PropertyDescM_6, new object[] { "[8e8e8e]", equipName, nextScale.ToString("f1"), (curLevel + 1).ToString() });
            int nextbonuLevel = 0;
            // Gives the next multiple of 10 strictly above curLevel: 20 gives 30, 0 gives 10, and
            // 23 gives ceil(2.3)*10 = 30.
            if (curLevel % 10 == 0)
            {
                nextbonuLevel = curLevel / 10 * 10 + 10;
            }
            else
            {
                nextbonuLevel = Mathf.CeilToInt((float)curLevel / 10f) * 10;
            }


            Logic.LPC.LPCValue calcBonus = ScriptM.Formula<Logic.LPC.LPCValue>("CALC_TOTEM_NEXT_BONUS", nextbonuLevel);
            string bonusDesc = "[8e8e8e]" + string.Format(L.BaggageTotemContainer_8, calcBonus.AsMapping["level"].AsInt) + L.CALC_TOTEM_BONUS_INFO_10 + calcBonus.AsMapping["desc"].AsString;
            desc.Add(nextInfo);
            desc.Add(bonusDesc);
        }

        

        // Below 40, adds a grey hint for the unlock at the next multiple of 10 (10, 20, 30 or 40),
        // each with its own PropertyDescM text. At 40 or above nothing is added.
        if (Logic.BlackSmithUIM.isOpen)
        {
            string info = string.Format(L.BaggageTotemContainer_19, Logic.EquipM.GetEquipNameByPos((string)Logic.EquipM.type2pos[_selected.name]));
            if (curLevel < 10)
            {
                info = info + L.BaggageTotemContainer_21 + L.PropertyDescM_92 + L.BaggageTotemContainer_22;
                info = "[8e8e8e]" + string.Format(L.BaggageTotemContainer_16, 10) + info;
                desc.Add(info);
            }
            else if (curLevel >= 10 && curLevel < 20)
            {
                info = info + L.BaggageTotemContainer_21 + L.PropertyDescM_93 + L.BaggageTotemContainer_22;
                info = "[8e8e8e]" + string.Format(L.BaggageTotemContainer_16, 20) + info;
                desc.Add(info);
            }
            else if (curLevel >= 20 && curLevel < 30)
            {
                info = info + L.BaggageTotemContainer_21 + L.PropertyDescM_94 + L.BaggageTotemContainer_22;
                info = "[8e8e8e]" + string.Format(L.BaggageTotemContainer_16, 30) + info;
                desc.Add(info);
            }
            else if (curLevel >= 30 && curLevel < 40)
            {
                info = info + L.BaggageTotemContainer_21 + L.PropertyDescM_95 + L.BaggageTotemContainer_22;
                info = "[8e8e8e]" + string.Format(L.BaggageTotemContainer_16, 40) + info;
                desc.Add(info);
            }
        }
        BaggageUI.instance.info.UpdateText(desc);
    }

    /// <summary>
    /// Removes both triggers by the names registered in Awake.
    /// </summary>
    void OnDestroy()
    {
        Scheduler.Call(delegate()
        {
            Logic.ME.user.dbase.RemoveTriggerField("BaggageTotemContainer");
            Logic.ME.user.dbase.RemoveTriggerField("BaggageTotemContainertotem_bonus");            
        });
    }

    /// <summary>
    /// The slot object whose name keys type2pos. It is null until the first click.
    /// </summary>
    TotemItemUI _selected;
    public TotemItemUI selected
    {
        get
        {
            return _selected;
        }
        // Clears focus in the other two containers and hides button icons. It then marks the new
        // slot, rebuilds buttons and text, and deselects every other slot. Assigning null
        // deselects all slots without rebuilding the panel. Reassigning the same slot reruns
        // everything, which SwitchToReShow relies on.
        set
        {
            _selected = value;
            BaggageUI.instance.bc.ItemLostFocus();
            BaggageUI.instance.bec.ItemLostFocus();
            BaggageUI.instance.HideBtnIcons();
            
            if (_selected != null)
            {
                _selected.selected = true;
                SetBtnAndDesc();
            }

            foreach (string key in Logic.EquipM.type2pos.Keys)
            {
                TotemItemUI btn = U3DUtil.FindChild(gameObject, key).GetComponent<TotemItemUI>();
                if (btn != _selected)
                {
                    btn.selected = false;
                }
            }
        }
    }

    public void ItemLostFocus()
    {
        // Only the slots' visual state changes; _selected and pos keep their values.
        foreach (string key in Logic.EquipM.type2pos.Keys)
        {
            TotemItemUI btn = U3DUtil.FindChild(gameObject, key).GetComponent<TotemItemUI>();
            if (btn != null)
            {
                btn.selected = false;
            }
        }

    }

    /// <summary>
    /// Reassigns the current selection so its buttons and description are rebuilt after the panel
    /// is shown again.
    /// </summary>
    public void SwitchToReShow()
    {
        BaggageUI.instance.HideBtnIcons();
        if (_selected != null)
        {
	        selected = _selected;
        }
    }
    
    /// <summary>
    /// Does nothing while the object is inactive. Otherwise, for each slot, it hides the slot when
    /// "totem" has no entry for its position and shows it with its level when there is one.
    /// </summary>
    public void Redraw()
    {
        if (gameObject == null || !gameObject.activeInHierarchy)
            return;

        Logic.LPC.LPCValue dataTotem = Logic.ME.user.Query("totem");
        foreach (string key in Logic.EquipM.type2pos.Keys)
        {
            TotemItemUI btn = U3DUtil.FindChild(gameObject, key).GetComponent<TotemItemUI>();
            if (dataTotem == null || !dataTotem.IsMapping || !dataTotem.AsMapping.ContainsKey(Logic.EquipM.type2pos[key] as string))
            {
                btn.gameObject.SetActive(false);
            }
            else
            {
                btn.gameObject.SetActive(true);
                btn.SetLevel(dataTotem.AsMapping[Logic.EquipM.type2pos[key] as string].AsInt);   
            }
        }
    }

    /// <summary>
    /// Tick of the last accepted upgrade click. OnTotemChanged resets it to 0, so the next click
    /// after a change is never throttled.
    /// </summary>
    int ti = 0;
    /// <summary>
    /// Callback for the "totem" trigger. After Redraw it writes a short description, then
    /// SetBonusBtn rebuilds the full text whenever a slot is selected. Reaching exactly 10, 20, 30
    /// or 40 with the blacksmith flag set shows a dialog with that tier's icon.
    /// </summary>
    void OnTotemChanged(object para,object []list)
    {
        ti = 0;
        Redraw();
        if (BaggageUI.instance != null && _selected != null)
        {
            List<string> desc = PropertyDescM.GetTotemDesc(Logic.EquipM.type2pos[_selected.name] as string);
            string bonusInfo = GetBonusDesc();
            if (!string.IsNullOrEmpty(bonusInfo))
            {
                desc.Add(bonusInfo);
            }
            BaggageUI.instance.info.UpdateText(desc);
        }
        SetBonusBtn(null, null);

        if (Logic.BlackSmithUIM.isOpen && _selected != null)
        {
            string name = Logic.EquipM.GetEquipNameByPos((string)Logic.EquipM.type2pos[_selected.name]);
            if (curLevel == 10)
            {
                App.alart.ShowIconDialog(L.BaggageTotemContainer_17, string.Format(L.BaggageTotemContainer_20, name, L.PropertyDescM_92), new string[] { "Textures/BlackSmith/JDN" });
            }
            else if (curLevel == 20)
            {
                App.alart.ShowIconDialog(L.BaggageTotemContainer_17, string.Format(L.BaggageTotemContainer_20, name, L.PropertyDescM_93), new string[] { "Textures/BlackSmith/FM" });
            }
            else if (curLevel == 30)
            {
                App.alart.ShowIconDialog(L.BaggageTotemContainer_17, string.Format(L.BaggageTotemContainer_20, name, L.PropertyDescM_94), new string[] { "Textures/BlackSmith/JD" });
            }
            else if (curLevel == 40)
            {
                App.alart.ShowIconDialog(L.BaggageTotemContainer_17, string.Format(L.BaggageTotemContainer_20, name, L.PropertyDescM_95), new string[] { "Textures/BlackSmith/SF" });
            }
        }
    }

    /// <summary>
    /// Checks run in order and stop at the first failure, each showing its own message: level cap
    /// of 90, money, totem_chip, then totem level equal to the player's level. The cost is for
    /// totem_level + 1, and missing cost keys count as 0. For example, totem 30 with player level
    /// 30 is refused.
    /// </summary>
    public bool CheckUpgrade(string pos)
    {
        string name = Logic.EquipM.GetEquipNameByPos(pos);
        Logic.LPC.LPCValue data = Logic.ME.user.Query("totem");
        int totem_level = 0;
        if (data != null && data.IsMapping)
        {
            if (data.AsMapping.ContainsKey(pos))
            {
                totem_level = data.AsMapping[pos].AsInt;
            }
        }
        if (totem_level >= 90)
        {
            App.alart.Show(string.Format( L.BaggageTotemContainer_1, name));
            return false;
        }
        int money = 0;
        int chip = 0;
        LPC.LPCValue costVal = ScriptM.Formula<Logic.LPC.LPCValue>("CALC_TOTEM_UPGRADE_COST", Logic.Rid.FindObjectByRid(Logic.ME.user.GetRid()), pos, totem_level + 1);
        if (costVal != null && costVal.IsMapping)
        {
            if (costVal.AsMapping.ContainsKey("money"))
            {
                money = costVal.AsMapping["money"].AsInt;
            }
            if (costVal.AsMapping.ContainsKey("chip"))
            {
                chip = costVal.AsMapping["chip"].AsInt;
            }
        }
        if (Logic.ME.user.Query<int>("money") < money)
        {
            MenuFactory.ShowBoolDialog(L.BaggageTotemContainer_2, L.BaggageTotemContainer_3, (dialog) => { });
            return false;
        }
        
        if (Logic.ME.user.Query<int>("totem_chip") < chip)
        {
            MenuFactory.ShowBoolDialog(L.BaggageTotemContainer_4, L.BaggageTotemContainer_5, (dialog) => { });
            return false;
        }
        
        int level = Logic.Rid.FindObjectByRid(Logic.ME.user.GetRid()).Query<int>("level");
        if (totem_level == level)
        {
            App.alart.Show(string.Format(L.BaggageTotemContainer_6, name));
            return false;
        }
        return true;
    }
    
    void BtnUpgradeClick(GameObject sender)
    {
        // Clicks within 5000 ticks of the last accepted one are dropped. ti is updated before
        // CheckUpgrade, so a refused attempt also starts the wait.
        if(Logic.GameUtil.Tick - ti < 5000) { return; }

        ti = Logic.GameUtil.Tick;
        if (CheckUpgrade(pos))
        {
            Logic.Operation.CmdUpgradeTotem.Go(Logic.ME.GetRid(), pos);
        }
    }

    void BtnRewardClick(GameObject sender)
    {
        // CheckBonus returns true for any position, so the claim command is sent for the current
        // pos on every click.
        if (CheckBonus(pos))
        {
            Logic.Operation.CmdGetTotemBonus.Go(Logic.ME.GetRid(), pos);
        }
    }

    bool CheckBonus(string pos)
    {
        return true;
    }

    /// <summary>
    /// Static version of the curLevel lookup for any position. It returns 0 when no level is
    /// stored.
    /// </summary>
    public static int GetLevByEquipPos(string pos)
    {
        Logic.LPC.LPCValue data = Logic.ME.user.Query("totem");
        int totem_level = 0;
        if (data != null && data.IsMapping)
        {
            if (data.AsMapping.ContainsKey(pos))
            {
                totem_level = data.AsMapping[pos].AsInt;
            }
        }

        return totem_level;
    }

}
