/*
 * Represents one portrait for sale in the portrait shop grid. SetData fills the slot from a config
 * row: price, icon and color badge. It then calls SetBuyBtn, which greys out the buy button if
 * this portrait is the one the user currently wears. Selection is shared through the static
 * selectdItem, and selecting an item pushes its row to PortraitShop.singleton for the detail text.
 * Buying checks gems, asks for confirmation, then sends the buy command for the row's id.
 */
using UnityEngine;
using Logic;
using LPC = Logic.LPC;
using System.Collections.Generic;

public class PortraitItem : MonoBehaviour
{
    public UITexture icon;
    public UISprite colorTex;

    public CButton buyBtn;
    public UISprite moneyIcon;
    public UILabel money;
    public UISprite image;
    public GameObject itemOb;
    public GameObject selecetOb;
    public IRow data;

    private string pos;

    /// <summary>
    /// The one selected item across all shop slots; SetSelectd(true) replaces it.
    /// </summary>
    public static PortraitItem selectdItem;

    /// <summary>
    /// The buy button currently greyed out, so it can be restored when another portrait becomes the
    /// current one.
    /// </summary>
    public static GameObject lastGrayBuyBtn;

    /// <summary>
    /// Shared by all instances and filled on the first Awake only, thanks to the Count == 0 guard.
    /// It maps a row's "color" value to a badge sprite name.
    /// </summary>
    private static Dictionary<int, string> color2Tex = new Dictionary<int, string>();
                                
    /// <summary>
    /// Reads 0 when no row is set.
    /// </summary>
    private int id
    {
        get
        {
            if (data != null)
            {
                return data.Query<int>("id");
            }
            return 0;
        }
    }
    #region mono回调函数

    private void Awake()
    {
        Scheduler.Call(() => {
            selecetOb.SetActive(false);
            buyBtn.ClickHandler += BuyItem;

            if (color2Tex.Count == 0)
            {
                color2Tex.Add(196, "图标（绿）");
                color2Tex.Add(194, "图标（蓝）");
                color2Tex.Add(195, "图标（黄）");
                color2Tex.Add(197, "图标（暗金）");
            }
        });
    }
    #endregion

    /// <summary>
    /// Selecting deselects the previous item and shows this row's details, so
    /// PortraitShop.singleton must exist when data is set. Deselecting only hides the marker and
    /// leaves selectdItem unchanged.
    /// </summary>
    public void SetSelectd(bool selected)
    {
        
        if (selected)
        {
            if (selectdItem != null)
            {
                selectdItem.SetSelectd(false);
            }
            selectdItem = this;

            if (data != null)
            {
                PortraitShop.singleton.ShowInfoDesc(data);
            }
        }
        selecetOb.SetActive(selected);            
    }

    /// <summary>
    /// Clicks on hidden slots, or on the slot already selected, are ignored.
    /// </summary>
    private void OnClick()
    {
        if (!itemOb.activeInHierarchy || selectdItem == this)
        {
            return;
        }
        SoundPlay.Play("ef_btn_001", false, false);
        SetSelectd(true);
    }

    /// <summary>
    /// The item is selected first so the detail panel matches the purchase. The "price" column is a
    /// key into the gem cost table; an empty value or "0" means free.
    /// </summary>
    private void BuyItem(GameObject sender)
    {
        if (data == null)
        {
            return;
        }

        OnClick();

        string cost = data.Query<string>("price");
        int gemCost = (string.IsNullOrEmpty(cost) || cost == "0") ? 0 : GameConfig_gem_cost_config.instance.FindByKey("id", data.Query<string>("price")).Query<int>("num");
        if (ME.user.QueryGem() < gemCost)
        {
            MenuFactory.ShowRechargeDialog();
            return;
        }

        int curId = PortraitM.GetMyId();
        string programeName = ColorLPC.GetNGUIColor(ColorLPC.GetColorString(data.Query<int>("color")));
        // If the user already owns a portrait, the confirmation also shows the current portrait's
        // name and its remaining time. That time is taken from element 1 of "user_portrait_info"
        // and defaults to 0 when the array is too short.
        if (curId > 0)
        {
            int porLimitTime = 0;
            LPC.LPCValue porInfo = ME.user.Query("user_portrait_info");
            if (porInfo != null && porInfo.IsArray && porInfo.AsArray.Count > 1)
            {
                porLimitTime = porInfo.AsArray[1].AsInt;
            }
            System.TimeSpan tSpan = GameUtil.GetTimeSpan(porLimitTime);
            MenuFactory.ShowBoolDialog(string.Format(L.PortraitItem_1, programeName, data.Query<string>("name"), PortraitM.GetMyCurPorName(curId), "[b6ff83]", tSpan.Days, tSpan.Hours, tSpan.Minutes), string.Empty,
              Dialog => {
                  Operation.CmdBuyPortrait.Go(id);
              });            
        }
        else
        {
            MenuFactory.ShowBoolDialog(string.Empty, string.Format(L.PortraitItem_2, gemCost, programeName, data.Query<string>("name")),
              Dialog => {
                  Operation.CmdBuyPortrait.Go(id);
              });
        }
    }

    /// <summary>
    /// A null row hides the slot but leaves the data field holding its previous row.
    /// </summary>
    public void SetData(IRow data)
    {
        if (data == null)
        {
            itemOb.SetActive(false);
            return;
        }
        itemOb.SetActive(true);
        this.data = data;
        string cost = data.Query<string>("price");
        int money = 0;
        if (cost == null || cost == string.Empty || cost == "0")
        {
            money = 0;
        }
        else
        {
            money = GameConfig_gem_cost_config.instance.FindByKey("id", cost).Query<int>("num");
        }
        string iconId = data.Query<string>("icon");
        int color = data.Query<int>("color");

        moneyIcon.spriteName = "蓝钻";
        this.money.text = money.ToString();

        string iconPath = string.Empty;
        if (System.Convert.ToInt32(iconId) == ME.user.QueryAttrib("style"))
        {
            iconPath = TextureLoader.GetPlayerSmallIcon(ME.user.QueryAttrib("style"));
        }
        else
        {
            iconPath = "Textures/monsterIcon/monstericon_" + iconId;
        }

        if (!string.IsNullOrEmpty(iconPath))
        {
            ResourceCtr.DownLoad(iconPath, texture =>
            {
                if (icon != null && data != null && data.Query<string>("icon") == iconId)
                {
                    icon.mainTexture = texture as Texture;
                }
            });
        }
        
        SetColorTextrue(color);
        SetBuyBtn();
  
    }

    /// <summary>
    /// Element 0 of "user_portrait_info" is the current portrait id. Its button is greyed out and
    /// its collider disabled, and the button greyed earlier is restored first. Example: if the
    /// current id changes from 3 to 5, item 3's button is un-greyed and item 5's is greyed. Other
    /// items are un-greyed and clickable.
    /// </summary>
    public void SetBuyBtn()
    {
        if (buyBtn != null)
        {
            int curId = 0;
            LPC.LPCValue porInfo = ME.user.Query("user_portrait_info");
            if (porInfo != null && porInfo.IsArray && porInfo.AsArray.Count > 1)
            {
                curId = porInfo.AsArray[0].AsInt;
            }

            if (id == curId)
            {
                if (lastGrayBuyBtn != null)
                {
                    GrayCtr.StopGray(lastGrayBuyBtn);
                    lastGrayBuyBtn.GetComponent<BoxCollider>().enabled = true;
                }

                lastGrayBuyBtn = buyBtn.gameObject;
                GrayCtr.StartGray(buyBtn.gameObject);
            }
            else
            {
                GrayCtr.StopGray(buyBtn.gameObject);
            }
            buyBtn.GetComponent<BoxCollider>().enabled = (id != curId) ? true : false;
        }     
    }

    /// <summary>
    /// Colors missing from color2Tex hide the badge; otherwise the loop finds the matching key and
    /// sets its sprite.
    /// </summary>
    private void SetColorTextrue(int color)
    {
        if (!color2Tex.ContainsKey(color))
        {
            colorTex.gameObject.SetActive(false);
            return;
        }

        foreach (KeyValuePair<int, string> curColor in color2Tex)
        {
            if (curColor.Key.Equals(color))
            {
                colorTex.gameObject.SetActive(true);
                colorTex.spriteName = curColor.Value;               
            }
        }
    }

    private int GetColorByRank(string rank)
    {
        if (rank == "white")
        {
            return 193;
        }

        if (rank == "blue")
        {
            return 194;
        }

        if (rank == "gold")
        {
            return 195;
        }

        if (rank == "orange")
        {
            return 197;
        }

        return 193;
    }
}
