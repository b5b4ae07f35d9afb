/*
 * Builds a paged shop of items from the GameConfig_qq_buy_goods table, plus two buttons that open
 * the QQ VIP offers. Awake runs through Scheduler.SafeCallFunc and does the setup: it downloads a
 * portrait, adds the info panel and background under the "Panel" child, and creates a fixed pool
 * of pageSize GemShopItem rows. Start then fills the first page and wires the arrows. ShowShopList
 * reuses that one pool for every page. GemShopItem rows share one static selection and write their
 * text into GemShop.singleton.infoPanel, so the shop's Awake must have run before a row is
 * clicked.
 */
using L = L_qq;
using UnityEngine;
using System;
using System.Collections.Generic;
using Logic;
using Logic.LPC;

public partial class GemShop: MonoBehaviour
{
    /// <summary>
    /// Created in Awake from prefabs/InfoPanel. Rows show their name and description here, and its
    /// return button destroys the whole shop object.
    /// </summary>
    [HideInInspector] public ScrollInfoPanel infoPanel;
    /// <summary>
    /// Appended as-is to the monsterhalficon texture path downloaded in Awake for the image
    /// texture.
    /// </summary>
    public int imageID = -1;

    public UIGrid grid;
    public UITexture image;

    public GameObject shopItem;  
    List<GameObject> items = new List<GameObject>();

    static CButton.Click cvc;
    static CButton.Click cvd;

    /// <summary>
    /// Set in Awake so GemShopItem.OnClick can reach the info panel; the last shop to run Awake is
    /// the one referenced.
    /// </summary>
    public static GemShop singleton;

    /// <summary>
    /// Number of rows created once in Awake and shown per page; page p covers config rows
    /// (p-1)*pageSize through p*pageSize-1.
    /// </summary>
    public int pageSize = 6;
    public int curPage = 1;
    /// <summary>
    /// Not computed here; the arrows are only wired in Start when this is above 1 and pageSize is
    /// nonzero.
    /// </summary>
    public int maxPage = 1;

    public CButton leftArrow;
    public CButton rightArrow;
    public UILabel pageLabel;

    public CButton btn1;
    public CButton btn2;

    public Texture returnIcon;
    public Texture gemIcon;

    void Awake()
    {
        Scheduler.Call(new Scheduler.SafeCallFunc(() =>
        {
            singleton = this;

            // 并行下载图片
            ResourceCtr.DownLoad("Textures/monsterHalfIcon/monsterhalficon_" + imageID.ToString(),
                delegate(UnityEngine.Object ob)
                {
                    // The download completes asynchronously and may finish after the shop was
                    // destroyed; Unity's null check on the destroyed texture then skips the
                    // assignment.
                    if (image == null)
                        return;
                    image.mainTexture = ob as Texture;
                });

            //信息面板
            GameObject prefabI = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/InfoPanel");
            GameObject objI = GameObjectLoader.InstantiateLayer(prefabI, transform.FindChild("Panel"));
            infoPanel = objI.GetComponent<ScrollInfoPanel>();

            // The index argument is ignored; any press destroys the shop, which also runs
            // OnDestroy and removes the VIP hook.
            infoPanel.AddButton(returnIcon, delegate(int index)
            {
                GameObject.Destroy(gameObject);
            });
            infoPanel.AddAttribInfo("gem", gemIcon);

            // 背景
            GameObject backgroundPrefab = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/Background");
            GameObjectLoader.InstantiateLayer(backgroundPrefab, transform.FindChild("Panel"));
            btn1.ClickHandler += delegate(GameObject sender)
            {
                QQVipM.OpenQQVip();
            };
            btn2.ClickHandler += delegate(GameObject sender)
            {
                QQVipM.OpenQQYearVip();
            };

            // Row objects reused by every page; each starts with index i, but ShowShopList
            // overwrites it with its config row number.
            for (int i = 0; i < pageSize; ++i)
            {
                GameObject item = GameObjectLoader.InstantiateLayer(shopItem, grid.transform);
                item.SetActive(true);
                GemShopItem data = item.GetComponent<GemShopItem>();
                data.index = i;
                items.Add(item);
            }
            // Keyed "GemShop" so OnDestroy can remove exactly this hook; it refreshes the VIP
            // button sprites when the VIP info message completes.
            MsgM.RegisterDoneHook("msg_qq_vip_info", "GemShop", (string cmd, Logic.LPC.LPCValue para) =>
            {
                SetQQVipData();
            });
        }));
    }

    void Start()
    {
        Scheduler.Call(new Scheduler.SafeCallFunc(() =>
        {
            pageLabel.text = String.Format("{0}/{1}", curPage, maxPage);

            ShowShopList();
            SetQQVipData();

            // Paging wraps around: with maxPage 3, right from page 3 goes to 1 and left from page
            // 1 goes to 3.
            if (pageSize != 0 && maxPage > 1)
            {
                rightArrow.ClickHandler += delegate(GameObject sender)
                {
                    // Reset to 0 so the pre-increment below lands on page 1.
                    if (curPage == maxPage)
                        curPage = 0;
                    pageLabel.text = String.Format("{0}/{1}", ++curPage, maxPage);
                    ShowShopList();
                };
                leftArrow.ClickHandler += delegate(GameObject sender)
                {
                    // Set one past the end so the pre-decrement below lands on maxPage.
                    if (curPage == 1)
                        curPage = maxPage + 1;
                    pageLabel.text = String.Format("{0}/{1}", --curPage, maxPage);
                    ShowShopList();
                };
            }
        }));
    }

    /// <summary>
    /// btn1 reflects normal VIP and btn2 reflects yearly VIP. Each uses the "again" sprite when the
    /// player already has that VIP kind and the "open" sprite otherwise.
    /// </summary>
    void SetQQVipData()
    {
        UISprite vipSprite = btn1.gameObject.GetComponent<UISprite>();
        UISprite yearVipSprite = btn2.gameObject.GetComponent<UISprite>();
        if (QQVipM.GetIsYearVip())
        {
            yearVipSprite.spriteName = "againY";
        }
        else
        {
            yearVipSprite.spriteName = "openY";
        }
        if (QQVipM.GetIsVip())
        {
            vipSprite.spriteName = "again";
        }
        else
        {
            vipSprite.spriteName = "open";
        }
    }

    void OnDestroy()
    {
        MsgM.RemoveDoneHook("msg_qq_vip_info", "GemShop");
    }

    void ShowShopList()
    {
        // Every row is blanked first, so slots beyond the end of the table stay empty.
        PureItems();
        GemShopItem item = null;
        // Walks pageSize config rows; for example, page 2 with pageSize 6 fills slots 0..5 with
        // rows 6..11.
        int rowIndex = (curPage - 1) * pageSize;
        int index = 0;
        while (rowIndex < curPage * pageSize)
        {
            item = items[index].GetComponent<GemShopItem>();
            // Rows past the end of the table are left as empty slots.
            if (rowIndex >= GameConfig_qq_buy_goods.instance.Count)
            {
                item.SetEmpty(true);
            }
            else
            {
                item.index = rowIndex;
                // Config ids are 1-based, so row 6 loads the entry whose id is 7.
                item.SetData(GameConfig_qq_buy_goods.instance.FindByKey("id", item.index + 1));
            }
            rowIndex++;
            index++;
        }
        // Repositions after the rows change so the grid lays them out again.
        grid.Reposition();
    }

    void PureItems()
    {
        foreach (GameObject item in items)
        {
            item.GetComponent<GemShopItem>().SetEmpty(true);
        }
    }
}

public partial class GemShopItem: MonoBehaviour
{
    public UITexture icon;
    public CButton buyBtn;
    public UILabel price;
    public UILabel priceMask;
    public UILabel vipPrice;
    public UISprite image;
    
    [HideInInspector]public int index;
    public GameObject itemOb;

    public UISprite emptyIcon;

    /// <summary>
    /// Mapping that SetData fills from the table row; OnClick reads it for the info panel and
    /// BuyItem passes it to BuyDialog.
    /// </summary>
    LPCValue data = LPCValueFactory.CreateMapping();

    public UILabel nameLabel;
    public GameObject selecetOb;
    /// <summary>
    /// Static, so only one row across all shops shows its selection frame at a time.
    /// </summary>
    public static GemShopItem selectdItem;

    /// <summary>
    /// Captured in Awake from the icon's initial texture and shown while a new icon downloads.
    /// </summary>
    Texture emptyTex;

    void Awake()
    {
        Scheduler.Call(new Scheduler.SafeCallFunc(() =>
        {
            emptyTex = icon.mainTexture;
            selecetOb.SetActive(false);
            buyBtn.ClickHandler += BuyItem;
        }));
    }

    public void SetSelectd(bool selected)
    {
        selecetOb.SetActive(selected);
    }

    void OnClick()
    {
        // Builds two lines for the shared info panel: the colored name, then the description.
        List<string> texts = new List<string>();
        if (data != null)
        {
            texts.Add(String.Format(@"{0}{1}", @"[ffc75a]", data.AsMapping["name"].AsString));
            texts.Add(data.AsMapping["desc"].AsString);
        }
        GemShop.singleton.infoPanel.UpdateText(texts);

        if (selectdItem != null)
        {
            selectdItem.SetSelectd(false);
        }

        selectdItem = this;
        SetSelectd(true);
    }

    void BuyItem(GameObject sender)
    {
        // Selects the row and shows its text before opening the dialog.
        OnClick();

        // The dialog takes an array of rewards, so the single mapping is wrapped in a one-element
        // array.
        LPCValue reward = LPCValueFactory.CreateArray();
        reward.AsArray.Add(data);
        BuyDialog.ShowReward(reward);
    }

    public void SetData(IRow row)
    {
        // Runs before the null check, so a null row still shows the slot as filled, with whatever
        // it displayed before.
        SetEmpty(false);

        if (row == null)
            return;

        int id = row.Query<int>("id");
        string qq_desc = row.Query<string>("qq_desc");
        string local_desc = row.Query<string>("local_desc");
        string name = row.Query<string>("name");
        string icon = row.Query<int>("icon").ToString();
        string num = row.Query<int>("num").ToString();
        int buyPrive = row.Query<int>("buy_price");
        string url = row.Query<string>("pic_url");

        data.AsMapping.Add("id", LPCValueFactory.Create(id));
        data.AsMapping.Add("type", LPCValueFactory.Create("item"));
        data.AsMapping.Add("icon", LPCValueFactory.Create(icon));
        data.AsMapping.Add("desc", LPCValueFactory.Create(local_desc));
        data.AsMapping.Add("qq_desc", LPCValueFactory.Create(qq_desc));
        // The stored name is the count text followed by the item name; for example, count 10 gives
        // "10" in front of the name.
        data.AsMapping.Add("name", LPCValueFactory.Create(num + name));
        data.AsMapping.Add("price", LPCValueFactory.Create(buyPrive));
        data.AsMapping.Add("pic_url", LPCValueFactory.Create(url));

        SetIcon(icon);
        SetCount(num);
        SetPrice(buyPrive);
    }

    void SetIcon(string path)
    {
        // Shows the placeholder at once so the previous icon does not linger while the download
        // runs.
        icon.mainTexture = emptyTex;
        // 下载图片
        ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture(path),
            delegate(UnityEngine.Object texture)
            {
                if (icon != null)
                    icon.mainTexture = texture as Texture;
            });
    }

    void SetCount(string num)
    {
        nameLabel.text = num;
    }

    void SetPrice(int money)
    {
        price.text = String.Format("{0}{1}{2}", L_qq.GemShopItem_1, money, L_qq.GemShopItem_3);

        // Sizes the strike-through label to the price text; for example, 8 characters give
        // ceil(8*12.5)+13 = 113.
        priceMask.lineWidth = Mathf.CeilToInt(price.text.Length * 12.5f) + 13;
        priceMask.maxLineCount = 1;
        // Appends two dash characters per price character to draw the strike line over the normal
        // price.
        for (int i = 0; i < price.text.Length; ++i)
        {
            priceMask.text += "——";
        }
        // The VIP price is 80% of the price, truncated toward zero: 99 gives 79.
        vipPrice.text = String.Format("{0}{1}{2}", L_qq.GemShopItem_2, (int)(money * 0.8), L_qq.GemShopItem_3);
    }

    /// <summary>
    /// True hides the item contents, grays the frame image and shows the empty marker; false
    /// restores all three.
    /// </summary>
    public void SetEmpty(bool empty)
    {
        itemOb.SetActive(!empty);
        image.color = empty? Color.gray:Color.white;
        emptyIcon.gameObject.SetActive(empty);
    }
}
