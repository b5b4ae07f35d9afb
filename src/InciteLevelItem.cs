/*
 * Renders one level row in the incite list and decides whether it is locked, claimable or already
 * claimed. SetData rounds the player's level down to a multiple of ten and compares it with the
 * row's threshold, which is ten times its 1-based position in InciteUI.items. It also checks VIP
 * status and the qq/level_bonus attribute, and picks the initial selection. Selecting a row calls
 * InciteUI.ShowInfo to fill the gift slots for that position.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Logic;
using Logic.LPC;

public partial class InciteLevelItem : MonoBehaviour
{
    public UILabel levelLabel;
    public UILabel gemLabel;
    public UISprite box;
    public GameObject selectedOb; // 选中边框

    private int canGetLevel; // 可以领取到的等级
    private int levelIndex;

    public bool isLock;
    public bool canGet;

    public void SetData(LPCValue v)
    {
        levelLabel.text = string.Format(L_qq.InciteLevelItem_1, v.AsMapping["level"].AsInt);
        gemLabel.text = string.Format(L_qq.InciteLevelItem_2, v.AsMapping["price"].AsString);

        // For example, level 37 gives 30; the row at position 2 has threshold 30, so it counts as
        // reached.
        canGetLevel = ME.user.QueryAttrib("level") / 10 * 10;
        levelIndex = (InciteUI.singleton.items.IndexOf(this.gameObject) + 1) * 10;

        if (QQVipM.GetIsVip() && canGetLevel >= levelIndex)
        {
            isLock = false;
            // A qq/level_bonus at or above the threshold means this level's reward was already
            // taken. Among claimed rows, only the last one in the list selects itself.
            if (ME.user.QueryAttrib("qq/level_bonus") >= levelIndex)
            {
                canGet = false;
                if (InciteUI.singleton.items.IndexOf(this.gameObject) + 1 == InciteUI.singleton.items.Count)
                {
                    InciteUI.singleton.selectedLevelItem = this;
                    SetSelected(true);
                }
            }
            else
            {
                canGet = true;
                if (InciteUI.singleton.selectedLevelItem == null)
                {
                    InciteUI.singleton.selectedLevelItem = this;
                    SetSelected(true);
                }
            }
        }
        else if (QQVipM.GetIsVip())
        {
            isLock = true;
            // This equals the row's own position, so the first locked row becomes the selection
            // when none is set.
            int index = Mathf.Max(0, levelIndex / 10 - 1);
            if (InciteUI.singleton.selectedLevelItem == null)
            {
                InciteUI.singleton.selectedLevelItem = InciteUI.singleton.items[index].GetComponent<InciteLevelItem>();
                SetSelected(true);
            }
        }
        else
        {
            isLock = true;
            if (InciteUI.singleton.selectedLevelItem == null)
            {
                // Without VIP the first row is chosen; InitGrid calls SetData in list order, so
                // this is the row being set.
                InciteUI.singleton.selectedLevelItem = InciteUI.singleton.items[0].GetComponent<InciteLevelItem>();
                SetSelected(true);
            }
        }

        if (!isLock)
        {
            if (!canGet)
            {
                box.spriteName = "箱子按钮-开";
            }
            else
            {
                box.spriteName = "箱子按钮-关";
            }
            GrayCtr.StopGray(gameObject);
        }
        else
        {
            box.spriteName = "箱子按钮-锁";
            GrayCtr.StartGray(gameObject);

            // Waits for the selection frame's red channel to read 0.5, then sets it to white so
            // the frame stands out on the grayed row.
            Coroutine.DispatchService(StopGraySelectedOb(), gameObject);
        }
        box.MakePixelPerfect();
    }

    IEnumerator StopGraySelectedOb()
    {
        while (selectedOb.GetComponent<UIWidget>().color.r != 0.5f)
        {
            yield return null;
        }
        selectedOb.GetComponent<UIWidget>().color = Vector4.one;
    }

    void OnClick()
    {
        if (InciteUI.singleton.selectedLevelItem != null)
        {
            InciteUI.singleton.selectedLevelItem.SetSelected(false);
        }
        InciteUI.singleton.selectedLevelItem = this;
        SetSelected(true);

        SoundPlay.Play("ef_btn_011");
    }

    public void SetSelected(bool selected)
    {
        selectedOb.SetActive(selected);
        if (selected)
        {
            InciteUI.singleton.ShowInfo(InciteUI.singleton.items.IndexOf(this.gameObject));
        }
    }
}
