/*
 * Shows totem slots for equipment positions, each with a level, and builds the bonus text for a
 * selected slot. Clicking a slot records its position in pos and then selects it. curLevel and the
 * bonus methods read the local user's "totem" and "totem_bonus" data for that position, through
 * ScriptM formulas. Redraw gets the levels to display from RankAttributeUI and hides any slot
 * whose position has no entry.
 */
using UnityEngine;
using System.Collections.Generic;
using Logic;
using Logic.LPC;

public class RankBaggageTotemContainer : MonoBehaviour
{
    /// <summary>
    /// Fetched on the first Redraw that finds it null, then reused on later redraws.
    /// </summary>
    private Logic.LPC.LPCValue totemInfo;
    /// <summary>
    /// Position key of the last clicked slot; it stays empty until a click, so curLevel gives 0
    /// before then.
    /// </summary>
    private string pos = string.Empty;

    /// <summary>
    /// Reads the level at pos from the local user's "totem" mapping, or 0 when the mapping or key
    /// is missing.
    /// </summary>
    private int curLevel
    {
        get
        {
            LPCValue totemDb = ME.user.Query("totem");
            int lv = 0;
            if (totemDb != null && totemDb.IsMapping && totemDb.AsMapping.ContainsKey(pos))
            {
                lv = totemDb.AsMapping[pos].AsInt;
            }

            return lv;
        }
    }

    private TotemItemUI _selected;
    public TotemItemUI selected
    {
        get
        {
            return _selected;
        }
        set
        {
            // Deselects the other slots only; this setter does not mark the new slot itself.
            _selected = value;
            foreach (var item in EquipM.type2pos.Keys)
            {
                TotemItemUI owner = U3DUtil.FindChild(gameObject, item).GetComponent<TotemItemUI>();
                if (owner != _selected)
                {
                    owner.selected = false;
                }
            }
        }
    }

    void Awake()
    {
        Scheduler.Call(() =>
        {
            foreach (var item in EquipM.type2pos.Keys)
            {
                CButton slotButton = U3DUtil.FindChild(gameObject, item).GetComponent<CButton>();
                slotButton.ClickHandler += (GameObject sender) =>
                {
                    // pos is set from the slot's object name before selected, so both refer to the
                    // same slot.
                    pos = EquipM.type2pos[sender.name] as string;
                    selected = sender.GetComponent<TotemItemUI>();
                };
            }
        });
    }

    /// <summary>
    /// Passes nulls because SetBonusBtn has the trigger-callback signature and never reads its
    /// arguments.
    /// </summary>
    void SetBtnAndDesc()
    {
        SetBonusBtn(null, null);
    }

    /// <summary>
    /// Gives bonus text only for levels up to 90, otherwise null. From level 10 up, the enable
    /// formula's level decides: at 25, a result level of 20 counts as reached and gets the _7
    /// prefix, while 30 gets the _8 text with 30. Below 10 it describes the bonus for level 10.
    /// </summary>
    string GetBonusDesc()
    {
        if (curLevel <= 90)
        {
            LPCValue nextMapResult = null;
            if (curLevel >= 10)
            {
                nextMapResult = ScriptM.Formula<LPCValue>("CALC_TOTEM_BONUS_ENABLE", new object[] { curLevel, ME.user.Query("totem_bonus"), pos });
                if (nextMapResult != null && nextMapResult.IsMapping && nextMapResult.AsMapping["level"] != null)
                {
                    if (nextMapResult.AsMapping["level"].AsInt <= curLevel)
                    {
                        return L.BaggageTotemContainer_7 + nextMapResult.AsMapping["desc"].AsString;
                    }
                    else
                    {
                        return string.Format(L.BaggageTotemContainer_8, nextMapResult.AsMapping["level"].AsInt) + nextMapResult.AsMapping["desc"].AsString;
                    }
                }
            }
            else
            {
                nextMapResult = ScriptM.Formula<LPCValue>("CALC_TOTEM_BONUS_INFO", new object[] { 10 });
                if (nextMapResult != null && nextMapResult.IsMapping)
                {
                    return L.BaggageTotemContainer_9 + nextMapResult.AsMapping["desc"].AsString;
                }
            }
        }
        return null;
    }

    private void SetBonusBtn(object para, object[] list)
    {
        LPCValue bonusState = ME.user.Query("totem_bonus");

        bool isActive = false;
        // The bonus counts as active when the formula's level is at or below curLevel.
        LPCValue mapResult = ScriptM.Formula<LPCValue>("CALC_TOTEM_BONUS_ENABLE", new object[] { curLevel, bonusState, pos });
        if (mapResult != null && mapResult.IsMapping && mapResult.AsMapping["level"] != null && mapResult.AsMapping["level"].AsInt <= curLevel)
        {
            isActive = true;
        }

        string color = ScriptM.Formula<string>("CALC_BAG_TOTEM_COLOR", new object[] { curLevel });

        // Needs _selected to be set, since its name chooses the position for every lookup below.
        List<string> desc = PropertyDescM.GetTotemDesc(EquipM.type2pos[_selected.name] as string);

        string bonusDesc = GetBonusDesc();
        string equipName = EquipM.GetEquipNameByPos(EquipM.type2pos[_selected.name] as string);
        // 100 is subtracted from the effect value, so 112.5 becomes 12.5 and is shown with one
        // decimal.
        float bonus = ScriptM.Formula<float>("CALC_EQUIP_RANK_EFFECT", new object[] { curLevel }) - 100;
        // At level 90 no next-level line is built. Below 90 the lines are: the current line, the
        // active bonus, the next level, then the next bonus step.
        if (curLevel == 90)
        {
            if (isActive)
            {
                desc.Add(bonusDesc);
            }
            desc.Add(string.Format(L.PropertyDescM_4, color, equipName, bonus.ToString("f1")));
        }
        else
        {
            desc.Add(string.Format(L.PropertyDescM_5, color, equipName, bonus.ToString("f1")));

            if (isActive)
            {
                desc.Add(bonusDesc);
            }
            float nextbonus = ScriptM.Formula<float>("CALC_EQUIP_RANK_EFFECT", new object[] { curLevel + 1 }) - 100;
            var down = string.Format(L.PropertyDescM_6, new object[] { "[8e8e8e]", equipName, nextbonus.ToString("f1"), curLevel + 1 });


            int nextAddBetter = 0;


            // Gives the next multiple of 10 strictly above curLevel: 20 gives 30, 23 gives
            // ceil(2.3) * 10 = 30, and 0 gives 10.
            if (curLevel % 10 == 0)
            {
                nextAddBetter = (curLevel / 10 + 1) * 10;
            }
            else
            {
                nextAddBetter = Mathf.CeilToInt(curLevel / 10f) * 10;
            }
			LPCValue nextBonus = ScriptM.Formula<LPCValue>("CALC_TOTEM_NEXT_BONUS", new object[] { nextAddBetter });
            var nextmap = "[8e8e8e]" + string.Format(L.BaggageTotemContainer_8, (nextBonus.AsMapping["level"].AsInt)) + L.CALC_TOTEM_BONUS_INFO_10 +   nextBonus.AsMapping["desc"].AsString;
            desc.Add(down);
            desc.Add(nextmap);
        }

        // While curLevel is below the last totem2pos threshold, a hint is added for the first
        // threshold above it. The loop breaks after that one, and only the first threshold adds
        // the extra _15 text.
        if (curLevel < BlackSmithUIM.totem2pos[BlackSmithUIM.totem2pos.Count - 1])
        {
            string str = string.Format(L.BaggageTotemContainer_19, EquipM.GetEquipNameByPos((string)EquipM.type2pos[_selected.name]));
            for (int i = 0; i < BlackSmithUIM.totem2pos.Count; ++i)
            {
                if (curLevel < BlackSmithUIM.totem2pos[i])
                {
                    if (i == 0)
                    {
                        str += L.BaggageTotemContainer_14 + L.BaggageTotemContainer_15;
                    }
                    else
                    {
                        str += L.BaggageTotemContainer_14;
                    }
                    str = "[8e8e8e]" + string.Format(L.BaggageTotemContainer_16, BlackSmithUIM.totem2pos[i]) + str;
                    desc.Add(str);
                }
                else
                {
                    continue;
                }
                break;
            }
        }

        // The lines are sent to BaggageUI's info panel, not to RankAttributeUI.
        BaggageUI.instance.info.UpdateText(desc);
    }


    void OnDestroy()
    {
        Scheduler.Call(() =>
        {
        });
    }

    public void ItemLostFocus()
    {
        foreach (var item in EquipM.type2pos.Keys)
        {
            TotemItemUI owner = U3DUtil.FindChild(gameObject, item).GetComponent<TotemItemUI>();
            if (owner != null)
            {
                owner.selected = false;
            }
        }
    }

    /// <summary>
    /// Hides BaggageUI's button icons, then re-assigns the selection to re-run the deselect loop.
    /// </summary>
    public void SwitchToReShow()
    {
        BaggageUI.instance.HideBtnIcons();
        if (_selected != null)
        {
            selected = _selected;
        }
    }

    public void Redraw()
    {
        // Nothing is drawn while inactive, so totemInfo is not fetched until the container is
        // shown.
        if (gameObject == null || !gameObject.activeInHierarchy)
        {
            return;
        }

        if (totemInfo == null && RankAttributeUI.singleton!=null)
        {
            totemInfo = RankAttributeUI.singleton.GetPlayerTotemData();
        }
        foreach (var item in EquipM.type2pos.Keys)
        {
            TotemItemUI ownerObj = U3DUtil.FindChild(gameObject, item).GetComponent<TotemItemUI>();

            // A slot with no level for its position is hidden; every other slot shows that level.
            if (totemInfo == null || !totemInfo.IsMapping || !totemInfo.AsMapping.ContainsKey(EquipM.type2pos[item] as string))
            {
                ownerObj.gameObject.SetActive(false);
            }
            else
            {
                ownerObj.SetLevel(totemInfo.AsMapping[EquipM.type2pos[item] as string].AsInt);
            }
        }
    }

    /// <summary>
    /// The same lookup as curLevel, but for any given position.
    /// </summary>
    public static int GetLevByEquipPos(string pos)
    {
        LPCValue totemDb = ME.user.Query("totem");
        int lv = 0;
        if (totemDb != null && totemDb.IsMapping && totemDb.AsMapping.ContainsKey(pos))
        {
            lv = totemDb.AsMapping[pos].AsInt;
        }

        return lv;
    }
}
