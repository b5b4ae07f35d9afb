/*
 * Shows one raffle option as a check box with a label. The draw count is parsed from itemId and
 * turned into label text, using a script formula for the cost when there are two or more draws. A
 * box marked mutex deselects the previously chosen mutex item through a static shared by all
 * instances. A saved choice is restored from PlayerPrefs under itemId.
 */
using System;
using Logic.LPC;

public class RaffleSettingItem : UnityEngine.MonoBehaviour
{
    public RaffleSettingItem()
    {
    }

    public UILabel content;

    public CheckBox box;

    private void Start()
    {
        Scheduler.Call(delegate
        {
            // Only mutex items take part in the exclusive choice; selecting one clears the box of
            // the previous mutex item and records this one.
            this.box.OnBoxSelectedEvent += delegate (bool isSelected)
            {
                this.selected = isSelected;
                if (this.selected && this.isMutex)
                {
                    if (RaffleSettingItem.lastItem != null && RaffleSettingItem.lastItem != this)
                    {
                        RaffleSettingItem.lastItem.box.IsSelected = false;
                    }

                    RaffleSettingItem.lastItem = this;
                }
            };
            this.SetContent();
            // A stored 1 restores the box as selected; any other stored value clears it.
            if (!string.IsNullOrEmpty(this.itemId) && UnityEngine.PlayerPrefs.HasKey(this.itemId))
            {
                this.box.IsSelected = ((UnityEngine.PlayerPrefs.GetInt(this.itemId) == 1) ? true : false);
            }
        });
    }

    public void SetContent()
    {
        if (string.IsNullOrEmpty(this.itemId))
        {
            return;
        }

        int gambelTimes = this.GetGambelTimes(this.itemId);
        if (gambelTimes == 0)
        {
            this.content.text = "[ffc75a]" + L.RaffleSettingItem_1;
            return;
        }

        if (gambelTimes == 1)
        {
            this.content.text = "[ffc75a]" + L.RaffleSettingItem_2;
            return;
        }

        // If the formula returns null, the label shows cost 0 with the fallback tag text.
        int cost = 0;
        string text = L.RaffleSettingItem_3;
        LPCValue costInfo = ScriptM.Formula<LPCValue>("CALC_INSTANCE_GAMBEL_COST", new object[]
        {
            gambelTimes
        });
        if (costInfo != null)
        {
            cost = costInfo.AsMapping["cost"].AsInt;
            text = costInfo.AsMapping["tag"].AsString;
        }

        this.content.text = string.Format(L.RaffleSettingItem_4, gambelTimes, cost, text);
    }

    public void SetGo(bool isSelected)
    {
        this.box.go.gameObject.SetActive(isSelected);
    }

    /// <summary>
    /// Takes the part after the first underscore, so "x_5" gives 5; a part that is not a number
    /// gives 0, since TryParse sets result to 0 on failure.
    /// </summary>
    private int GetGambelTimes(string key)
    {
        int result = 0;
        string[] parts = key.Split(new char[]
        {
            '_'
        });
        int.TryParse(parts[1], out result);
        return result;
    }

    public string itemId;

    public bool selected;

    public bool isMutex;

    /// <summary>
    /// Shared by every instance, so at most one mutex item stays selected across all settings.
    /// </summary>
    private static RaffleSettingItem lastItem = null;
}
