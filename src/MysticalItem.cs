/*
 * Drives one slot in a shop grid and fills it from one of four sources: a baggage position for the
 * back and Special shops, a goods mapping for the attrib shop, an activity mapping, or a vip shop
 * item id. The shopType of MysticalShop.singleton decides which branch OnClick and BuyItem take,
 * so the setter that matches the current shop type must run before the slot is clicked. The static
 * selectdItem marks the one highlighted slot. Each setter calls OnClick again when its slot is
 * selected, so the shared infoPanel keeps up with the slot's contents. A purchase opens a
 * confirmation dialog, checks space and funds inside its callback, and then sends a
 * Logic.Operation command.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Logic;
using LPC = Logic.LPC;

/// <summary>
/// One shop slot. Its public fields are scene references set outside this code, and the deferred
/// setup in Awake reads icon, selecetOb and buyBtn without a null check.
/// </summary>
public class MysticalItem : MonoBehaviour
{
    public UITexture icon;
    public CButton buyBtn;


    public UISprite moneyIcon;                                              // 货币类型

    public UISprite newTex;
    public UILabel money;
    public GameObject saledIcon;
    public UISprite image;
    public GameObject itemOb;
    /// <summary>
    /// Slot index sent with CmdBuyItem. BuyGoods sends that command only when the index is zero or
    /// more; any other value falls through to the fixedVigor case.
    /// </summary>
    public int index;
    public UISprite emptyIcon;
    public UILabel amountLabel;
    public UISprite saledTex;                                               // 已售出标识图片
    /// <summary>
    /// Taken from icon during Awake's deferred setup. Each setter puts it back before starting a
    /// download, so the previous item's picture is not shown while the new one loads.
    /// </summary>
    public Texture emptyTex;
    public GameObject selecetOb;                                            // 已选中节点

    // 促销活动所需
    public UILabel activityLabel1;                                          // 划线上方的原价
    public UILabel activityLabel2;                                          // 划线
    public UILabel activityLabel3;                                          // 促销价格
    public UISprite activityMoneyIcon;                                      // 促销价格的图标
    public UISprite tagSprite;                                              // 限量等标签
    public GameObject priceOb1;
    public GameObject priceOb2;
    /// <summary>
    /// Set by _SetVipShopData only after the row lookup succeeds. OnClick uses it only when it is
    /// above zero, while BuyItem checks the row lookup instead.
    /// </summary>
    private int vipShopItemId;

    /// <summary>
    /// Holds the mapping from SetData(LPCValue) or SetActivityData. SetEmpty resets it to null, and
    /// the activity icon callback checks for that before it writes the texture.
    /// </summary>
    private Logic.LPC.LPCValue data;
    public UISprite colorTex;                                               // 品阶背景图
    /// <summary>
    /// Baggage position for the back and Special shops. SetEmpty resets it to an empty string, and
    /// OnClick and BuyItem skip their baggage branch when it is null or empty.
    /// </summary>
    string pos;

    /// <summary>
    /// Static, so it is shared by every slot. OnClick turns off the previous holder's highlight
    /// before it takes the field, which leaves at most one selecetOb active.
    /// </summary>
    public static MysticalItem selectdItem;
    /// <summary>
    /// Static map from a color constant to a frame sprite name, shared by all slots. The first
    /// Awake to run fills it. Colors not in the map hide colorTex.
    /// </summary>
    static Dictionary<int, string> color2Tex = new Dictionary<int, string>();

    // Use this for initialization
    void Awake()
    {
        // The setup runs through Scheduler.Call rather than directly. Whatever texture icon holds
        // when that call runs becomes the placeholder kept in emptyTex.
        Scheduler.Call(delegate()
        {
            emptyTex = icon.mainTexture;
            selecetOb.SetActive(false);
            buyBtn.ClickHandler += BuyItem;
            // The count check stops Dictionary.Add from throwing on duplicate keys when the second
            // and later slots run this setup.
            if (color2Tex.Count == 0)
            {
                color2Tex.Add(ColorLPC.NC_GREEN, "图标（绿）");
                color2Tex.Add(ColorLPC.NC_BLUE, "图标（蓝）");
                color2Tex.Add(ColorLPC.NC_GOLD, "图标（黄）");
                color2Tex.Add(ColorLPC.NC_DARKGOLDENROD, "图标（暗金）");
            }
        });
    }

    // 设置为选中状态
    public void SetSelectd(bool selected)
    {
        selecetOb.SetActive(selected);
    }

    /// <summary>
    /// Builds the description lines for this slot from the shop type and its data, then moves the
    /// highlight here and pushes the lines to the shared panel. When no branch matches, for example
    /// when the slot is emptied, desc stays empty and the panel is cleared. The setters depend on
    /// this to refresh the panel after the contents change.
    /// </summary>
    void OnClick()
    {
        MysticalShop.singleton.infoPanel.Clear();
        SoundPlay.Play("ef_btn_001");
        List<string> desc = new List<string>();

        if ((MysticalShop.singleton.shopType == "back" || MysticalShop.singleton.shopType == "Special") // 开炉炼器
            && pos != null && pos != string.Empty)
        {
            Logic.Property carry = Logic.ME.user.baggage.GetCarryByPos(pos);
            desc = PropertyDescM.GetDesc(carry, Logic.ME.GetRid());
        }
        else if (MysticalShop.singleton.shopType == "vipShop" && this.vipShopItemId > 0) // vip神秘商店
        {
            // A limit of -1 tells the description script the item is unlimited. Otherwise the
            // script gets the purchases left: a limit of 5 with 2 bought gives 3.
            int limit = 0;
            if (MysticalShopM.GetVipShopBuyLimit(this.vipShopItemId) <= 0)
            {
                limit = -1;
            }
            else
            {
                limit = MysticalShopM.GetVipShopBuyLimit(this.vipShopItemId) - MysticalShopM.GetVipShopBuyNum(this.vipShopItemId);
            }

            desc.Add(ScriptM.Formula<string>(Logic.MysticalShopM.GetVipShopDescScript(this.vipShopItemId),
                                                   this.vipShopItemId,
                                                   limit));
        }
        else if (MysticalShop.singleton.shopType == "activity" // 促销活动
            && data != null
            && data.IsMapping)
        {
            // Only a visible item node gets a description. SetSaled(true) and SetEmpty(true) hide
            // itemOb, so a sold or empty activity slot leaves the panel blank.
            if (itemOb.activeInHierarchy)
            {
                desc = PropertyDescM.GetSpecialDesc(data.AsMapping["buy_script_arg"].AsMapping["class_id"].AsInt, true);
            }
        }
        else if (MysticalShop.singleton.shopType == "attrib" // 平砍功能购买药水等物品
            && data != null
            && data.IsMapping)
        {
            if (data.AsMapping.ContainsKey("attrib")) // 服装
            {
                // The attrib entry is described only when it resolves to a non-empty target name.
                if (!string.IsNullOrEmpty(RewardM.GetTargetName(data.AsMapping["attrib"].AsString)))
                {
                    // When fixedTpye is present, it replaces attrib as the key for the property
                    // descriptions.
                    List<string> propDescs = MysticalShopM.GetPropDesc(
                                                  data.AsMapping.ContainsKey("fixedTpye") ? data.AsMapping["fixedTpye"].AsString : data.AsMapping["attrib"].AsString);
                    int color = ColorLPC.NC_WHITE;
                    // Every line is prefixed with the rank's color. It stays white when the
                    // mapping has no item_rank.
                    if (data.AsMapping.ContainsKey("item_rank"))
                    {
                        color = GetColorByRank(data.AsMapping["item_rank"].AsString);
                    }

                    foreach (var item in propDescs)
                    {
                        desc.Add(ColorLPC.GetNGUIColor(color) + item);
                    }
                }
            }
            else if (data.AsMapping.ContainsKey("class_id"))
            {
                desc = PropertyDescM.GetItemDesc(data.AsMapping["class_id"].AsInt);
            }
        }

        // The previous slot's highlight is turned off before this slot takes selectdItem, so two
        // highlights never remain.
        if (selectdItem != null)
        {
            selectdItem.SetSelectd(false);
        }

        selectdItem = this;
        SetSelectd(true);

        MysticalShop.singleton.infoPanel.UpdateText(desc);
    }

    /// <summary>
    /// Click handler attached to buyBtn in Awake. A grayed sender is ignored, for example a vip
    /// item above the user's rank. Otherwise the slot is selected through OnClick and a
    /// confirmation dialog opens. Every space and funds check runs in the dialog callback, so it
    /// sees the state at the time of confirmation, not at the time of the click.
    /// </summary>
    void BuyItem(GameObject sender)
    {
        if (GrayCtr.IsGray(sender))
        {
            return;
        }
        OnClick();

        if ((MysticalShop.singleton.shopType == "back" || MysticalShop.singleton.shopType == "Special") // 开炉炼器
            && pos != null && pos != string.Empty)
        {
            Logic.Property item = Logic.ME.user.baggage.GetCarryByPos(pos);
            // Builds the color tag from the item's own color value for the item name in the
            // prompt.
            string color = ColorLPC.GetNGUIColor(ColorLPC.GetColorString(item.Query<int>("color")));
            MenuFactory.ShowBoolDialog(string.Empty,
                                       string.Format(L.MysticalItem_5, color, item.GetName(), "[d9d9d9]"),
                                       delegate(GameObject dialog)
            {
                // Buying needs a free container position. The prompt ends with an alert when there
                // is none.
                string freePos = Logic.ContainerM.GetFreePos(Logic.ME.user, 1);
                if (string.IsNullOrEmpty(freePos))
                {
                    App.alart.Show(L.MysticalItem_6);
                    return;
                }

                if (pos != string.Empty)
                {
                    if (item == null)
                    {
                        return;
                    }
                    int moneyNum = Logic.ME.user.Query<int>("money");

                    // The cost is parsed back from the label that SetData(string) filled with a
                    // plain number. A null label counts as a cost of zero.
                    int cost = money == null ? 0 : System.Convert.ToInt32(money.text);
                    if (moneyNum < cost)
                    {
                        App.alart.Show(L.MysticalItem_7);
                        return;
                    }

                    // A special item is moved straight to a free bag position and is not bought.
                    // The slot is then emptied, the panel cleared and the item shop redrawn.
                    if (Logic.PropertyM.IsSpecialItem(item))
                    {
                        string toPos = Logic.ME.user.baggage.GetFreePos(1);
                        Logic.Operation.CmdSwitchProperty.Go(pos, toPos);
                        SetEmpty(true);
                        MysticalShop.singleton.infoPanel.Clear();
                        MysticalShop.singleton.ShowItemShop();
                        return;
                    }

                    // Buys the whole stack by rid and amount. The slot is marked sold locally
                    // right after the command is sent.
                    Logic.ShopM.BuyItem(item.GetRid(), item.GetAmount());
                    SetSaled(true);
                }
            }
                );
        } // vip神秘商店
        else if (MysticalShop.singleton.shopType == "vipShop" && Logic.MysticalShopM.GetVipShopItemRow(this.vipShopItemId) != null)
        {
            MenuFactory.ShowBoolDialog(string.Empty,
                                       string.Format(L.MysticalItem_8, ColorLPC.GetNGUIColor(MysticalShopM.GetVipShopItemColor(this.vipShopItemId)),
                                                     MysticalShopM.GetVipShopItemName(this.vipShopItemId),
                                                     "[d9d9d9]"),
                                       delegate(GameObject dialog)
            {
                // A free position is required only for items that GetVipShopRequire flags.
                if (MysticalShopM.GetVipShopRequire(this.vipShopItemId) && string.IsNullOrEmpty(Logic.ContainerM.GetFreePos(ME.user, 1)))
                {
                    App.alart.Show(L.ChargeReward_1);
                    return;
                }

                // When gem is short of the item cost, the recharge dialog opens in place of the
                // purchase.
                if (ME.user.QueryAttrib("gem") < MysticalShopM.GetVipShopItemCost(this.vipShopItemId))
                {
                    MenuFactory.ShowRechargeDialog();
                    return;
                }

                Logic.Operation.CmdVipShopBuy.Go(this.vipShopItemId);
            }
            );
        } // 促销等活动
        else if (MysticalShop.singleton.shopType == "activity"
                 && data != null
                 && data.IsMapping)
        {
            string itemName = ItemM.GetItemName(data.AsMapping["buy_script_arg"].AsMapping["class_id"].AsInt);
            // Uses the mapping's color when it has one and falls back to the constant 193
            // otherwise.
            string color = ColorLPC.GetNGUIColor(data.AsMapping.ContainsKey("color") ? data.AsMapping["color"].AsInt : 193);
            // This one class id skips the confirmation and buys at once; every other id goes
            // through the dialog first.
            if (data.AsMapping["buy_script_arg"].AsMapping["class_id"].AsInt == 52333)
            {
                DoBuyActivity();
            }
            else
            {
                MenuFactory.ShowBoolDialog(string.Empty,
                                        string.Format(L.MysticalItem_8, color, itemName, "[d9d9d9]"),
                                        delegate(GameObject dialog)
                {
                    DoBuyActivity();
                }
                    );
            }
        } // 购买药水等物品
        else if (data != null
                 && data.IsMapping)
        {
            string itemName = string.Empty;
            string targetName = RewardM.GetTargetName(data.AsMapping["attrib"].AsString);
            // A non-empty target name for attrib is used as the display name. Otherwise the item
            // name comes from class_id.
            if (data.AsMapping.ContainsKey("attrib") && !string.IsNullOrEmpty(targetName))
            {
                itemName = targetName;
            }
            else
            {
                itemName = ItemM.GetItemName(data.AsMapping["class_id"].AsInt);
            }

            string color = ColorLPC.GetNGUIColor(data.AsMapping.ContainsKey("item_rank") ? GetColorByRank(data.AsMapping["item_rank"].AsString) : ColorLPC.NC_WHITE);

            // The refresh time is captured when the dialog opens. CmdBuyItem sends the refresh
            // time with the index, so if the shop refreshed before the player confirmed, the
            // purchase is refused with an alert.
            int refreshTime = Logic.MysticalShopM.GetRefreshTime();
            MenuFactory.ShowBoolDialog(string.Empty,
                                       string.Format(L.MysticalItem_8, color, itemName, "[d9d9d9]"),
                                       delegate(GameObject dialog)
            {
                if (refreshTime == Logic.MysticalShopM.GetRefreshTime())
                {
                    BuyGoods();
                }
                else
                {
                    App.alart.Show(L.MysticalItem_9);
                }
            }
                );
        }
    }

    /// <summary>
    /// Buys an activity item. Bag space is enough when there is a free position or when GetCurPos
    /// returns a position for the same class id. The currency is taken from the price mapping, and
    /// the item id is sent with that currency.
    /// </summary>
    void DoBuyActivity()
    {
        if (ME.user.baggage.GetFreePos(1) == string.Empty
            && ME.user.baggage.GetCurPos(1,  data.AsMapping["buy_script_arg"].AsMapping["class_id"].AsInt) == string.Empty)
        {
            MessageM.ShowMessage(L.ChargeReward_1);
            return;
        }

        string payType = string.Empty;
        int cost = 0;
        // When the price lists both currencies, gem wins because it is checked first. When it
        // lists neither, payType stays empty, both funds checks are skipped, and the command goes
        // out with an empty type.
        if (data.AsMapping["price"].AsMapping.ContainsKey("gem"))
        {
            payType = "gem";
            cost = data.AsMapping["price"].AsMapping["gem"].AsInt;
        }
        else if (data.AsMapping["price"].AsMapping.ContainsKey("money"))
        {
            payType = "money";
            cost = data.AsMapping["price"].AsMapping["money"].AsInt;
        }

        if (payType == "money" && ME.user.QueryAttrib("money") < cost)
        {
            App.alart.Show(L.MysticalItem_10);
            return;
        }
        else if (payType == "gem" && ME.user.QueryAttrib("gem") + ME.user.QueryAttrib("shop_gem") < cost)
        {
            MenuFactory.ShowRechargeDialog();
            return;
        }

        int id = data.AsMapping["id"].AsInt;
        Logic.Operation.CmdBuyActivityShopItem.Go(id, payType);
    }

    /// <summary>
    /// Checks the buy_price of the current goods mapping against the user's funds and sends the
    /// purchase. It returns without effect when the data has no buy_price.
    /// </summary>
    void BuyGoods()
    {
        if (data == null || !data.IsMapping || !data.AsMapping.ContainsKey("buy_price"))
        {
            return;
        }

        Logic.LPC.LPCMapping price = data.AsMapping["buy_price"].AsMapping;
        if (price == null)
        {
            return;
        }

        // A money shortfall shows an alert and a gem shortfall opens recharge. Both return before
        // any command is sent.
        if (price.ContainsKey("money") && Logic.ME.user.Query<int>("money") < price["money"].AsInt)
        {
            App.alart.Show(L.MysticalItem_10);
            return;
        }
        else if (price.ContainsKey("gem") && Logic.ME.user.QueryGem() < price["gem"].AsInt)
        {
            MenuFactory.ShowRechargeDialog();
            return;
        }

        // Mappings that carry attrib are bought as type attrib and all others as goods.
        string type = "goods";
        if (data.AsMapping.ContainsKey("attrib"))
        {
            type = "attrib";
        }

        // A slot index that is zero or more buys by position. A negative index buys vigor only
        // when fixedTpye is fixedVigor; any other case sends nothing.
        if (index >= 0)
        {
            Logic.Operation.CmdBuyItem.Go(Logic.MysticalShopM.GetRefreshTime(), type, index);
        }
        else if (data.AsMapping.ContainsKey("fixedTpye") && "fixedVigor".Equals(data.AsMapping["fixedTpye"].AsString))
        {
            Logic.Operation.CmdBuyVigor.Go();
        }
    }

    /// <summary>
    /// The setup runs as a coroutine, because it must wait until the label font is ready.
    /// </summary>
    public void SetActivityData(Logic.LPC.LPCValue v)
    {
        StartCoroutine(_SetActivityData(v));
    }

    /// <summary>
    /// Resets the slot, then waits each frame until activityLabel1 has a font, because the
    /// strikethrough width below is measured with that font.
    /// </summary>
    IEnumerator _SetActivityData(Logic.LPC.LPCValue v)
    {
        // Resets the slot to not empty and not new, with the price objects set for this shop type,
        // before the new data is read.
        SetEmpty(false);
        SetNew(false);
        SetPriceOb();
        while (activityLabel1.font == null)
        {
            yield return null;
        }

        this.data = v;
        // Data that is not a mapping leaves the slot empty.
        if (!data.IsMapping)
        {
            SetEmpty(true);
            yield break;
        }

        string activityName = data.AsMapping["activity"].AsString;   // 名称
        // An item whose activity is not enabled is shown as an empty slot.
        if (!MysticalShopM.GetActivityEnable(activityName))
        {
            SetEmpty(true);
            yield break;
        }

        int id = data.AsMapping["id"].AsInt;                         // itemID
        string color = ColorLPC.GetNGUIColor(data.AsMapping["color"].AsInt);

        if (data.AsMapping.ContainsKey("limit_type")
            && data.AsMapping["limit_type"].IsString
            && !string.IsNullOrEmpty(data.AsMapping["limit_type"].AsString))
        {
            /*
                 * class shop_limit
                 * {
                        int [activityName] version;
                        mapping [int item_id]:int; // = amount;
                 * };
                 * mapping [string activityName]:class shop_limit; // 最大购买数量
                 * mapping [string activityName]:int; // 活动的起始时间
                 */

            int count = data.AsMapping["limit"].AsInt;
            // Activity limits subtract the user's purchases only while the stored version equals
            // the activity's start time; otherwise the full limit stays. Example: a limit of 5
            // with 2 recorded purchases shows 3.
            if (data.AsMapping["limit_type"].AsString == "activity")
            {
                // 限制购买数量为现在可买剩余数量
                LPC.LPCValue vData = Logic.ME.user.Query<LPC.LPCValue>("shop_limit_activity");
                if (vData != null && vData.IsMapping
                    && vData.AsMapping.ContainsKey(activityName)
                    && Logic.MysticalShopM.GetStartTimeActivityShop(activityName) == vData.AsMapping[activityName].AsMapping["version"].AsInt
                    && vData.AsMapping[activityName].IsMapping
                    && vData.AsMapping[activityName].AsMapping.ContainsKey(id))
                {
                    count -= vData.AsMapping[activityName].AsMapping[id].AsInt;
                }
            }
            else if (data.AsMapping["limit_type"].AsString == "forever")
            {
                // 限制购买数量
                LPC.LPCValue vData = Logic.ME.user.Query<LPC.LPCValue>("shop_limit_forever");
                if (vData != null && vData.IsMapping
                    && vData.AsMapping.ContainsKey(id))
                {
                    count -= vData.AsMapping[id].AsInt;
                }
            }

            // When nothing is left to buy, the slot is marked sold and the price and tag setup
            // below is skipped.
            if (count <= 0)
            {
                SetSaled(true);
                yield break;
            }

            amountLabel.text = string.Format("{0}{1}", color, count);
        }
        else
        {
            // An item without a limit type shows an infinity sign in the item's color.
            amountLabel.text = string.Format("{0}∞", color);
        }


        SetSaled(false);

        // The placeholder is restored before the download, so a stale icon does not stay on screen
        // while the new one loads.
        this.icon.mainTexture = emptyTex;

        int classId = data.AsMapping["buy_script_arg"].AsMapping["class_id"].AsInt;
        ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture(classId),
            (UnityEngine.Object texture) =>
        {
            // The callback checks the field data, so a slot emptied while the download ran does
            // not get the icon.
            if (icon != null && data != null)
            {
                icon.mainTexture = texture as Texture;
            }
        });

        SetColorTextrue(data.AsMapping["color"].AsInt);

        // 设置价格
        LPC.LPCValue original = data.AsMapping["original"]; // 原价
        LPC.LPCMapping price = data.AsMapping["price"].AsMapping; // 现价

        // Without an original price, only the single price row is shown. With one, the
        // struck-through original and the current price are shown.
        if (!original.IsMapping) // 无原价
        {
            priceOb2.SetActive(true);
            priceOb1.SetActive(false);
            if (price.ContainsKey("money"))
            {
                moneyIcon.spriteName = "money";
                money.text = "[d9d9d9]" + price["money"].AsInt.ToString();
            }
            else if (price.ContainsKey("gem"))
            {
                // In gappMode, gem prices are shown with the money sprite and multiplied by 10000,
                // so 3 gem appears as 30000.
                if (Logic.OptionM.gappMode)
                {
                    moneyIcon.spriteName = "money";
                    money.text = "[ffc75a]" + price["gem"].AsInt * 10000;
                }
                else
                {
                    moneyIcon.spriteName = "蓝钻";
                    money.text = "[ffc75a]" + price["gem"].AsInt.ToString();
                }
            }
        }
        else // 有原价
        {
            priceOb2.SetActive(false);
            priceOb1.SetActive(true);
            // 折线上方的原价格文字
            activityLabel1.gameObject.SetActive(true);
            activityLabel2.gameObject.SetActive(true);
            if (original.AsMapping.ContainsKey("money"))
            {
                activityLabel1.text = string.Format(L.MysticalItem_19,
                                                 original.AsMapping["money"].AsInt, "[d9d9d9]");
            }
            else if (original.AsMapping.ContainsKey("gem"))
            {
                if (Logic.OptionM.gappMode)
                {
                    activityLabel1.text = string.Format(L.MysticalItem_19,
                                                     original.AsMapping["gem"].AsInt * 10000, "[d9d9d9]");
                }
                else
                {
                    activityLabel1.text = string.Format(L.MysticalItem_19,
                                                     original.AsMapping["gem"].AsInt, "[d9d9d9]");
                }
            }

            // 折线
            int width = Mathf.RoundToInt(activityLabel1.font.CalculatePrintedSize(activityLabel1.text).x);
            // The strikethrough is a row of dashes, one per pixel of the measured width plus one:
            // a 40-pixel label gets 41 dashes. A maxLineCount of 1 keeps them on a single line.
            activityLabel2.text = string.Empty;
            activityLabel2.maxLineCount = 1;
            for (int i = 0; i <= width; i++)
            {
                activityLabel2.text += "—";
            }

            if (price.ContainsKey("money"))
            {
                activityMoneyIcon.spriteName = "money";
                activityLabel3.text = string.Format(L.MysticalItem_18,
                                                    price["money"].AsInt, "[d9d9d9]");
            }
            else if (price.ContainsKey("gem"))
            {
                if (Logic.OptionM.gappMode)
                {
                    activityMoneyIcon.spriteName = "money";
                    activityLabel3.text = string.Format(L.MysticalItem_18,
                                                     price["gem"].AsInt * 10000, "[b6ff83]");
                }
                else
                {
                    activityMoneyIcon.spriteName = "蓝钻";
                    activityLabel3.text = string.Format(L.MysticalItem_18,
                                                     price["gem"].AsInt, "[b6ff83]");
                }
            }
        }

        // Only the three known tip values show a tag sprite. Any other or missing tip hides it.
        if (data.AsMapping.ContainsKey("tip")
            && data.AsMapping["tip"].IsString
            && !string.IsNullOrEmpty(data.AsMapping["tip"].AsString))
        {
            tagSprite.gameObject.SetActive(true);
            string tagTex = data.AsMapping["tip"].AsString; //促销：onsell 限量：limit  热卖：hot
            if (tagTex == "onsell")
            {
                tagSprite.spriteName = "促销";
            }
            else if (tagTex == "limit")
            {
                tagSprite.spriteName = "限量";
            }
            else if (tagTex == "hot")
            {
                tagSprite.spriteName = "热卖";
            }
            else
            {
                tagSprite.gameObject.SetActive(false);
            }
        }
        else
        {
            tagSprite.gameObject.SetActive(false);
        }

        // Refreshes the panel when this slot is selected, because its contents have just changed.
        if (selectdItem == this)
        {
            OnClick();
        }
    }

    public void SetVipShopData(int itemID)
    {
        StartCoroutine(_SetVipShopData(itemID));
    }

    /// <summary>
    /// Fills the slot from a vip shop row after waiting for the label font. A missing row leaves
    /// the slot empty. The buy button turns gray when the user's vip rank is below the rank the
    /// item needs, and BuyItem ignores clicks on a gray sender.
    /// </summary>
    IEnumerator _SetVipShopData(int itemID)
    {
        // SetSaled(false) runs first. Through SetSaled2 it also shows the buy button and ends any
        // gray left from an earlier sold-out state.
        SetSaled(false);
        SetNew(false);
        SetPriceOb();
        while (activityLabel1.font == null) // 折线上方的原价格文字
        {
            yield return null;
        }

        if (MysticalShopM.GetVipShopItemRow(itemID) == null)
        {
            SetEmpty(true);
            yield break;
        }

        this.vipShopItemId = itemID;
        if (VipM.GetUserVipRankLevel() < VipM.GetRankByLevel(Logic.MysticalShopM.GetVipShopItemNeedVip(itemID)))
        {
            GrayCtr.StartGray(this.buyBtn.gameObject);
        }
        else
        {
            GrayCtr.StopGray(this.buyBtn.gameObject);
        }

        string iconName = MysticalShopM.GetVipShopItemIconID(itemID);
        ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture(iconName),
            (UnityEngine.Object texture) =>
        {
            // The texture is applied only while the row still maps to the same icon name, so a
            // late download does not override a newer one.
            if (icon != null && iconName == MysticalShopM.GetVipShopItemIconID(itemID))
            {
                icon.mainTexture = texture as Texture;
            }
        });

        SetColorTextrue(MysticalShopM.GetVipShopItemColor(itemID));
        // The panel refreshes before the sold-out check below, so the description is current even
        // when the method ends early.
        if (selectdItem == this)
        {
            OnClick();
        }

        string color = ColorLPC.GetNGUIColor(MysticalShopM.GetVipShopItemColor(itemID));
        int limit = MysticalShopM.GetVipShopBuyLimit(itemID);
        // A limit of zero or less means unlimited. With a limit, the remaining count is shown, and
        // the limited tag appears only for items whose count is not cleared daily.
        if (limit > 0)
        {
            if (limit - MysticalShopM.GetVipShopBuyNum(itemID) > 0)
            {
                amountLabel.text = color + (limit - MysticalShopM.GetVipShopBuyNum(itemID)).ToString();
                if (!MysticalShopM.GetVipShopItemDailyClear(itemID))
                {
                    tagSprite.gameObject.SetActive(true);
                    tagSprite.spriteName = "限量";
                }
                else
                {
                    tagSprite.gameObject.SetActive(false);
                }
            }
            else
            {
                tagSprite.gameObject.SetActive(false);
                // Sold out hides the buy button and both price rows and grays the whole slot, with
                // the sold mark moved to its vip position.
                SetSaled2(true);
                yield break;
            }
        }
        else
        {
            tagSprite.gameObject.SetActive(false);
            amountLabel.text = color + '∞';
        }


        // The struck-through price layout always uses the gem sprite for vip items.
        activityMoneyIcon.spriteName = "蓝钻";

        int primePrice = MysticalShopM.GetVipShopItemPrimePrice(itemID);
        // A prime price of zero or less means there is no original price, so only the single cost
        // row is shown.
        if (primePrice <= 0)
        {
            priceOb2.SetActive(true);
            priceOb1.SetActive(false);
            money.text = "[ffc75a]" + MysticalShopM.GetVipShopItemCost(itemID).ToString();
        }
        else
        {
            priceOb2.SetActive(false);
            priceOb1.SetActive(true);
            activityLabel1.gameObject.SetActive(true);
            activityLabel2.gameObject.SetActive(true);
            activityLabel1.text = string.Format(L.MysticalItem_19,
                                                primePrice, "[d9d9d9]");

            // 折线
            int width = Mathf.RoundToInt(activityLabel1.font.CalculatePrintedSize(activityLabel1.text).x);
            // Same dash strikethrough as the activity layout: one dash per measured pixel plus
            // one.
            activityLabel2.text = string.Empty;
            activityLabel2.maxLineCount = 1;
            for (int i = 0; i <= width; i++)
            {
                activityLabel2.text += "—";
            }

            activityLabel3.text = string.Format(L.MysticalItem_18,
                                                MysticalShopM.GetVipShopItemCost(itemID), "[b6ff83]");
        }
    }

    /// <summary>
    /// Fills the slot from a goods mapping for the attrib and item shops. Non-mapping data marks
    /// the slot sold. Otherwise the icon, frame, amount and price come from the attrib or class_id
    /// entry.
    /// </summary>
    public void SetData(LPC.LPCValue data)
    {
        SetEmpty(false);
        SetPriceOb();
        this.data = data;
        if (!data.IsMapping)
        {
            SetSaled(true);
            if (selectdItem == this)
            {
                OnClick();
            }
            return;
        }

        SetSaled(false);
        string strColor = string.Empty;
        this.icon.mainTexture = emptyTex;
        if (data.AsMapping.ContainsKey("attrib"))
        {
            // The attrib is trimmed before it is used for the icon path and before the callback
            // compares it.
            string attrib = data.AsMapping["attrib"].AsString.Trim();
            ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture(attrib),
                delegate(Object texture)
                {
                    // The texture is applied only if the mapping still holds the same attrib.
                    if (icon != null && data != null && data.IsMapping
                    && data.AsMapping.ContainsKey("attrib")
                    && attrib == data.AsMapping["attrib"].AsString.Trim())
                    {
                        icon.mainTexture = texture as Texture;
                    }
                });

            if (data.AsMapping.ContainsKey("item_rank"))
            {
                strColor = ColorLPC.GetNGUIColor(GetColorByRank(data.AsMapping["item_rank"].AsString));
            }
        }
        else
        {
            int classId = data.AsMapping["class_id"].AsInt;
            ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture(classId),
                delegate(Object texture)
                {
                    if (icon != null && data != null && data.IsMapping
                    && data.AsMapping.ContainsKey("class_id")
                    && classId == data.AsMapping["class_id"].AsInt)
                    {
                        icon.mainTexture = texture as Texture;
                    }
                });

            // Items without attrib take their text color from the description table of their class
            // id.
            strColor = ColorLPC.GetNGUIColor(ItemM.GetDescTable(
                                                 data.AsMapping["class_id"].AsInt)["color"]);
        }
        // The frame color comes from item_rank when it is present and is white otherwise.
        if (data.AsMapping.ContainsKey("item_rank"))
        {
            SetColorTextrue(GetColorByRank(data.AsMapping["item_rank"].AsString));
        }
        else
        {
            SetColorTextrue(ColorLPC.NC_WHITE); //方便修改，写死
        }

        if (data.AsMapping["amount"].IsInt)
        {
            // When the color tag is [d9d9d9], no tag is put before the amount. The amount may be
            // an int or a string; any other type leaves the label unchanged.
            amountLabel.text = (strColor == "[d9d9d9]" ? string.Empty : strColor) + data.AsMapping["amount"].AsInt.ToString();
        }
        else if (data.AsMapping["amount"].IsString)
        {
            amountLabel.text = (strColor == "[d9d9d9]" ? string.Empty : strColor) + data.AsMapping["amount"].AsString;
        }

        // money is checked before gem. In gappMode, gem prices use the money sprite and are
        // multiplied by 10000.
        LPC.LPCMapping price = data.AsMapping["buy_price"].AsMapping;
        if (price.ContainsKey("money") )
        {
            moneyIcon.spriteName = "money";
            money.text = "[d9d9d9]" + price["money"].AsInt.ToString();
        }
        else if (price.ContainsKey("gem"))
        {
            if (Logic.OptionM.gappMode)
            {
                moneyIcon.spriteName = "money";
                money.text = "[ffc75a]" + price["gem"].AsInt * 10000;
            }
            else
            {
                moneyIcon.spriteName = "蓝钻";
                money.text = "[ffc75a]" + price["gem"].AsInt.ToString();
            }
        }
        if (selectdItem == this)
        {
            OnClick();
        }

    }

    /// <summary>
    /// Fills the slot from a baggage position. An empty position marks the slot sold. The price
    /// label is set to a plain number, which BuyItem later parses back as the cost.
    /// </summary>
    public void SetData(string pos)
    {
        SetEmpty(false);
        SetPriceOb();
        this.pos = pos;
        Logic.Property item = Logic.ME.user.baggage.GetCarryByPos(pos);
        if (item == null)
        {
            if (selectdItem == this)
            {
                OnClick();
            }

            SetSaled(true);

            return;
        }
        SetSaled(false);
        int godEquipClass = item.GetGodEquipId();
        // Items with a god equip id use their own icon path, built from the icon id.
        if (godEquipClass > 0)
        {
            int iconId = MiracleM.GetGodEquipIcon(godEquipClass);
            string location = "Textures/itemIcon/itemicon_" + iconId.ToString();
            ResourceCtr.DownLoad(location, delegate(UnityEngine.Object texture)
            {
                if (icon != null)
                {
                    icon.mainTexture = texture as Texture;
                }
            });
        }
        else
        {
            ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture(item.GetClassID()), delegate(UnityEngine.Object texture)
            {
                if (icon != null)
                {
                    icon.mainTexture = texture as Texture;
                }
            });
        }

        if (item.Query<int>("amount") > 1)
        {
            // The amount is shown only for stacks larger than one. Color 193 gets no color tag,
            // and every other color gets its tag.
            amountLabel.text = (item.Query<int>("color") ==
                                193 ? string.Empty : ColorLPC.GetNGUIColor(item.Query<int>("color"))) +
                               item.Query<int>("amount").ToString();
        }
        else
        {
            amountLabel.text = string.Empty;
        }

        // The buy_price is stored as a string, so it is restored into an LPC value before the
        // money entry is read. Special items show a price of 0.
        if (!Logic.PropertyM.IsSpecialItem(item))
        {
            LPC.LPCValue unpaseStr = LPC.LPCRestoreString.RestoreFromString(item.Query<string>("buy_price"));
            money.text = unpaseStr.AsMapping["money"].AsInt.ToString();
        }
        else
        {
            money.text = "0";
        }

        SetColorTextrue(item.Query<int>("color"));
        moneyIcon.spriteName = "money";
        // MakePixelPerfect resizes the sprite to the money sprite's native size.
        moneyIcon.MakePixelPerfect();

        if (selectdItem == this)
        {
            OnClick();
        }

    }

    /// <summary>
    /// Shows or hides the new mark.
    /// </summary>
    public void SetNew(bool isNew) {
        if (isNew)
            newTex.gameObject.SetActive(true);
        else
            newTex.gameObject.SetActive(false);
    }

    /// <summary>
    /// true hides the item node, grays the background, shows the empty icon, clears pos and data,
    /// hides the new mark and refreshes the panel when this slot is selected. false only restores
    /// the visible parts. The sold mark is hidden in both cases.
    /// </summary>
    public void SetEmpty(bool empty)
    {
        this.itemOb.SetActive(!empty);
        this.image.color = empty ? Color.gray : Color.white;
        this.emptyIcon.gameObject.SetActive(empty);
        this.saledIcon.gameObject.SetActive(false);
        if (empty)
        {
            this.pos = string.Empty;
            this.data = null;
            // empty is always true here, so this call hides the new mark.
            SetNew(!empty);
            if (selectdItem == this)
            {
                OnClick();
            }
        }
    }

    /// <summary>
    /// Always starts with SetSaled2(false), which also runs SetEmpty(false), shows priceOb2 and
    /// hides priceOb1, so callers that need priceOb1 must set it afterwards. true then grays the
    /// background, shows the sold mark at its regular shop position and hides the item and empty
    /// icons.
    /// </summary>
    void SetSaled(bool saled)
    {
        SetSaled2(false);
        if (saled)
        {
            this.image.color = Color.gray;
            this.saledIcon.SetActive(true);
            saledIcon.transform.localPosition = new Vector3(0, 0.5f, 0); // 正常商店
            this.itemOb.SetActive(false);
            this.emptyIcon.gameObject.SetActive(false);
            SetNew(!saled);
        }
        else
        {
            SetEmpty(false);
            this.itemOb.SetActive(true);
        }
    }

    /// <summary>
    /// The vip shop's sold state. It shifts the sold mark 20 units along x, clears the amount,
    /// hides the buy button and both price rows, and grays the whole slot. false undoes this and
    /// leaves priceOb2 shown.
    /// </summary>
    void SetSaled2(bool saled)
    {
        SetEmpty(false);
        if (saled)
        {
            SetNew(false);
            saledIcon.SetActive(true);
            saledIcon.transform.localPosition = new Vector3(20, 0.5f, 0);
            amountLabel.text = string.Empty;
            this.buyBtn.gameObject.SetActive(false);
            priceOb1.SetActive(false);
            priceOb2.SetActive(false);
            GrayCtr.StartGray(this.gameObject);
        }
        else
        {
            saledIcon.SetActive(false);
            this.buyBtn.gameObject.SetActive(true);
            priceOb1.SetActive(false);
            priceOb2.SetActive(true);
            GrayCtr.StopGray(this.gameObject);
        }
    }
    /// <summary>
    /// Hides the tag and picks the price layout: priceOb1 for the activity and vip shops, priceOb2
    /// for every other shop.
    /// </summary>
    public void SetPriceOb()
    {
        tagSprite.gameObject.SetActive(false);
        if (MysticalShop.singleton.shopType == "activity"
            || MysticalShop.singleton.shopType == "vipShop")
        {
            priceOb1.SetActive(true);
            priceOb2.SetActive(false);
        }
        else
        {
            priceOb2.SetActive(true);
            priceOb1.SetActive(false);
        }
    }
    /// <summary>
    /// Colors that are not among the four keys added in Awake hide the frame. A known color shows
    /// it with the mapped sprite name.
    /// </summary>
    void SetColorTextrue(int color)
    {
        if (!color2Tex.ContainsKey(color))
        {
            colorTex.gameObject.SetActive(false);
            return;
        }

        foreach (var item in color2Tex)
        {
            if (item.Key.Equals(color))
            {
                colorTex.gameObject.SetActive(true);
                colorTex.spriteName = item.Value;
            }
        }
    }

    // 品阶：全部修改为"white" "blue" "gold" "orange"
    int GetColorByRank(string rank)
    {
        // Maps a rank string to a color constant. Any unknown or null rank falls back to white,
        // while "orange" gives NC_DARKGOLDENROD.
        if (rank == "white")
        {
            return ColorLPC.NC_WHITE;
        }
        else if (rank == "blue")
        {
            return ColorLPC.NC_BLUE;
        }
        else if (rank == "gold")
        {
            return ColorLPC.NC_GOLD;
        }
        else if (rank == "orange")
        {
            return ColorLPC.NC_DARKGOLDENROD;
        }

        return ColorLPC.NC_WHITE;
    }
}
