/*
 * Shows a dialog offering three fixed enchant-material packs and sends the chosen one as a
 * purchase. Awake builds the pack list and wires the buttons. Start fills each entry of Items with
 * the count label, currency texture and icon of the pack at the same index, so Items must not hold
 * more entries than the three packs. Selecting an item moves the Mask highlight and rewrites the
 * description. OK checks the user's currency against the pack's count before sending
 * CmdBuyEnchantMaterial with the pack's num.
 */
using System.Collections.Generic;
using UnityEngine;
using Logic.LPC;

public class BuySelectDialog : MonoBehaviour
{
    public CButton CloseBtn;
    public CButton CancelBtn;
    public CButton OkBtn;
	public UILabel title;
    public UILabel tip;
    public UILabel desc;

    public Texture money;
    public Texture gem;

    public List<GameObject> Items;

    /// <summary>
    /// Stays null until Start selects the first item.
    /// </summary>
    private GameObject selected = null;
    private LPCValue reward;

    void Awake()
    {
        Scheduler.Call(()=>
			{
				// The pack list is built here so that it exists before Start and SetSelected read
				// it.
				reward = GetData();
				
		        CloseBtn.ClickHandler += delegate(GameObject sender)
		        {
		            Destroy(gameObject);
		        };
		        CancelBtn.ClickHandler += delegate(GameObject sender)
		        {
		            Destroy(gameObject);
		        };
		        OkBtn.ClickHandler += OkBtnDo;

		        foreach (GameObject ob in Items)
		        {
		            CButton btn = ob.GetComponent<CButton>();
		            btn.ClickHandler += SetSelected;
		        }
			}
		);
    }

    void Start()
    {
		Scheduler.Call(()=>
          	{
		        SetSelected(Items[0]);
				title.text = L.BuySelectDialog_7;
		        tip.text = string.Format(L.BuySelectDialog_1, "[b6ff83]");

		        foreach(GameObject ob in Items)
		        {
		            UILabel label = U3DUtil.GetComponentInChildren<UILabel>(ob);
		            // "count" is the price shown on the item, not the amount received.
		            label.text = reward.AsArray[Items.IndexOf(ob)].AsMapping["count"].AsInt.ToString();
		        }

		        foreach (GameObject ob in Items)
		        {
		            GameObject textureObject = U3DUtil.FindChild(ob, "Texture");
		            UITexture tex = textureObject.GetComponent<UITexture>();

		            // All three packs built in GetData use "gem"; the "money" branch covers any
		            // pack that would use money.
		            if (reward.AsArray[Items.IndexOf(ob)].AsMapping["textrue"].AsString == "money")
		            {
		                tex.mainTexture = money;
		            }
		            else if (reward.AsArray[Items.IndexOf(ob)].AsMapping["textrue"].AsString == "gem")
		            {
		                tex.mainTexture = gem;
		            }
		        }

		        foreach (GameObject ob in Items)
		        {
		            GameObject iconObject = U3DUtil.FindChild(ob, "Icon");
		            UITexture tex = iconObject.GetComponent<UITexture>();
		            // The icon loads asynchronously; tex is declared inside the loop, so each
		            // callback sets the texture of its own item.
		            ResourceCtr.DownLoad("Textures/BlackSmith/", reward.AsArray[Items.IndexOf(ob)].AsMapping["icon"].AsString,
		                                 (UnityEngine.Object o) =>
		                                 {
		                                     tex.mainTexture = o as Texture;
		                                 }, ResourceCtr.PRIORITY.NORMAL
		            );
		        }
			}
		);
    }

    void SetSelected(GameObject sender)
    {
        // Reselecting the current item does nothing; a null sender still runs the update.
        if (selected == sender && sender != null)
        {
            return;
        }

        selected = sender;

        foreach(GameObject ob in Items)
        {
            GameObject mask = U3DUtil.FindChild(ob, "Mask");
            mask.SetActive(ob == selected);
        }

        // The desc string is used as a format whose placeholder takes the pack's num. For the
        // second pack, that fills in 100.
        desc.text = string.Format(reward.AsArray[Items.IndexOf(selected)].AsMapping["desc"].AsString, reward.AsArray[Items.IndexOf(selected)].AsMapping["num"].AsInt);
    }

    /// <summary>
    /// Each pack holds a currency kind under "textrue", an icon name, a price ("count"), a material
    /// amount ("num") and a description. The three packs are 8 gems for 10, 78 for 100 and 388 for
    /// 500.
    /// </summary>
    LPCValue GetData()
    {
        LPCValue packs = LPCValueFactory.CreateArray();

        LPCValue map1 = LPCValueFactory.CreateMapping();
        string str1 = string.Empty;
		str1 += L.BuySelectDialog_2;
        map1.AsMapping.Add("textrue", LPCValueFactory.Create("gem"));
        map1.AsMapping.Add("icon", LPCValueFactory.Create("EnchantIcon_1"));
        map1.AsMapping.Add("count", LPCValueFactory.Create(8));
        map1.AsMapping.Add("num", LPCValueFactory.Create(10));
        map1.AsMapping.Add("desc", LPCValueFactory.Create(str1));

        packs.AsArray.Add(map1);

        string str2 = string.Empty;
		str2 += L.BuySelectDialog_2;

		LPCValue map2 = LPCValueFactory.CreateMapping();
        map2.AsMapping.Add("textrue", LPCValueFactory.Create("gem"));
        map2.AsMapping.Add("icon", LPCValueFactory.Create("EnchantIcon_2"));
        map2.AsMapping.Add("count", LPCValueFactory.Create(78));
        map2.AsMapping.Add("num", LPCValueFactory.Create(100));
        map2.AsMapping.Add("desc", LPCValueFactory.Create(str2));

        packs.AsArray.Add(map2);

        string str3 = string.Empty;
		str3 += L.BuySelectDialog_2;

		LPCValue map3 = LPCValueFactory.CreateMapping();
        map3.AsMapping.Add("textrue", LPCValueFactory.Create("gem"));
        map3.AsMapping.Add("icon", LPCValueFactory.Create("EnchantIcon_3"));
        map3.AsMapping.Add("count", LPCValueFactory.Create(388));
        map3.AsMapping.Add("num", LPCValueFactory.Create(500));
        map3.AsMapping.Add("desc", LPCValueFactory.Create(str3));

        packs.AsArray.Add(map3);

        return packs;
    }

    void OkBtnDo(GameObject sender)
    {
        // Unity defers Destroy until the end of the frame, so the checks below still run with
        // reward and selected intact.
        Destroy(gameObject);

        // Too little money shows an alert, while too few gems opens the recharge dialog instead.
        if (reward.AsArray[Items.IndexOf(selected)].AsMapping["textrue"].AsString == "money")
        {
            if (Logic.ME.user.QueryAttrib("money") < reward.AsArray[Items.IndexOf(selected)].AsMapping["count"].AsInt)
            {
                App.alart.Show(L.BuySelectDialog_5);
                return;
            }
        }
        else if (Logic.ME.user.QueryAttrib("gem") < reward.AsArray[Items.IndexOf(selected)].AsMapping["count"].AsInt)
        {
            MenuFactory.ShowRechargeDialog();
            return;
        }

        // The amount sent is num, not the price in count.
        Logic.Operation.CmdBuyEnchantMaterial.Go(reward.AsArray[Items.IndexOf(selected)].AsMapping["num"].AsInt);
    }
}
