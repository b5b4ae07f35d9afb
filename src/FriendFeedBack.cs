/*
 * Runs the feedback gift dialog: GetData builds three reward options, entry i of Items shows
 * option i, and OkBtnDo sends the chosen index with the selected friend's rid. Awake builds the
 * data and wires the buttons; Start then fills each entry's count, currency texture and icon and
 * preselects the first entry. SetSelected moves the highlight mask and description text. The
 * dialog reads FriendItem.lastItem, so a friend must be selected before it opens.
 */
using UnityEngine;
using System.Collections.Generic;
using Logic;
using Logic.LPC;

public class FriendFeedBack : MonoBehaviour
{
    public CButton CloseBtn;
    public CButton CancelBtn;
    public CButton OkBtn;
    public UILabel FriendName;
    public UILabel desc;
    public Texture money = null;
    public Texture gem = null;
    public List<GameObject> Items;
    private GameObject selected = null;
    private LPCValue reward = null;

    void Awake()
    {
        Scheduler.Call(() =>
        {
            // The reward data must exist before Start and SetSelected read it by index.
            reward = GetData();
            CloseBtn.ClickHandler += (sender) =>
            {
                Destroy(gameObject);
            };
            CancelBtn.ClickHandler += (sender) =>
            {
                Destroy(gameObject);
            };
            // Every entry's button goes to SetSelected, which receives the clicked entry's
            // GameObject.
            OkBtn.ClickHandler += OkBtnDo;
            foreach (GameObject item in Items)
            {
                CButton btn = item.GetComponent<CButton>();
                btn.ClickHandler += SetSelected;
            }
        });
    }

    void Start()
    {
        Scheduler.Call(() =>
        {
            SetSelected(Items[0]);
            FriendName.text = string.Format(L.FriendFeedBack_1, FriendItem.lastItem.itemValue.AsMapping["name"].AsString, "[b6ff83]");
            foreach (GameObject go in Items)
            {
                UILabel lbl = U3DUtil.GetComponentInChildren<UILabel>(go);
                // Items.IndexOf(go) pairs each entry with the reward at the same index, so Items
                // may hold at most the three options GetData builds.
                lbl.text = reward.AsArray[Items.IndexOf(go)].AsMapping["count"].AsInt.ToString();
            }
            foreach (GameObject go in Items)
            {
                GameObject textureObject = U3DUtil.FindChild(go, "Texture");
                UITexture tex = textureObject.GetComponent<UITexture>();
                // The textrue value picks the money or gem texture; any other value leaves the
                // texture unchanged.
                if (reward.AsArray[Items.IndexOf(go)].AsMapping["textrue"].AsString == "money")
                {
                    tex.mainTexture = money;
                }
                else if (reward.AsArray[Items.IndexOf(go)].AsMapping["textrue"].AsString == "gem")
                {
                    tex.mainTexture = gem;
                }
            }
            foreach (GameObject go in Items)
            {
                GameObject iconObject = U3DUtil.FindChild(go, "Icon");
                UITexture tex = iconObject.GetComponent<UITexture>();
                ResourceCtr.DownLoad(
                    "Textures/FriendFeedBack/",
                    reward.AsArray[Items.IndexOf(go)].AsMapping["icon"].AsString,
                    ob => tex.mainTexture = ob as Texture,
                    ResourceCtr.PRIORITY.NORMAL);
            }
        });
    }

    //设置选中
    private void SetSelected(GameObject sender)
    {
        // Clicking the already selected entry does nothing.
        if (selected == sender && sender != null)
        {
            return;
        }
        selected = sender;
        foreach (GameObject go in Items)
        {
            GameObject mask = U3DUtil.FindChild(go, "Mask");
            mask.SetActive(go == selected);
        }
        desc.text = reward.AsArray[Items.IndexOf(selected)].AsMapping["desc"].AsString;
    }

    /// <summary>
    /// Builds three mappings in fixed order (money, gem, gem) with costs from COST. Their index is
    /// the value sent to the server, so reordering them changes what is requested.
    /// </summary>
    private LPCValue GetData()
    {
        LPCValue result = LPCValueFactory.CreateArray();
        LPCValue v = LPCValueFactory.CreateMapping();
        string str = string.Empty;
        //金币
        str += L.FriendFeedBack_2;
        str += L.FriendFeedBack_3;
        v.AsMapping.Add("textrue", LPCValueFactory.Create("money"));
        v.AsMapping.Add("icon", LPCValueFactory.Create( "Item_0"));
        v.AsMapping.Add("count", LPCValueFactory.Create(COST.FRIEND_GIFT_1));
        v.AsMapping.Add("desc", LPCValueFactory.Create(str));
        result.AsArray.Add(v);
        //钻石
        str = string.Empty;
        str += L.FriendFeedBack_4;
        str += L.FriendFeedBack_5;
        v = LPCValueFactory.CreateMapping();
        v.AsMapping.Add("textrue", LPCValueFactory.Create("gem"));
        v.AsMapping.Add("icon", LPCValueFactory.Create( "Item_1"));
        v.AsMapping.Add("count", LPCValueFactory.Create(COST.FRIEND_GIFT_2));
        v.AsMapping.Add("desc", LPCValueFactory.Create(str));
        result.AsArray.Add(v);
        //钻石满赠
        str = string.Empty;
        str += L.FriendFeedBack_6;
        str += L.FriendFeedBack_7;
        v = LPCValueFactory.CreateMapping();
        v.AsMapping.Add("textrue", LPCValueFactory.Create("gem"));
        v.AsMapping.Add("icon", LPCValueFactory.Create( "Item_2"));
        v.AsMapping.Add("count", LPCValueFactory.Create(COST.FRIEND_GIFT_3));
        v.AsMapping.Add("desc", LPCValueFactory.Create(str));
        result.AsArray.Add(v);

        return result;
    }

    private void OkBtnDo(GameObject sender)
    {
        // Unity's Destroy takes effect at the end of the frame, so the checks below still run.
        Destroy(gameObject);
        if (reward.AsArray[Items.IndexOf(selected)].AsMapping["textrue"].AsString == "money")
        {
            // Too little money shows an alert; too few gems opens the recharge dialog. In both
            // cases no request is sent.
            if (ME.user.QueryAttrib("money") < reward.AsArray[Items.IndexOf(selected)].AsMapping["count"].AsInt)
            {
                App.alart.Show(L.FriendFeedBack_8);
                return;
            }
        }
        else
        {
            if (ME.user.QueryAttrib("gem") < reward.AsArray[Items.IndexOf(selected)].AsMapping["count"].AsInt)
            {
                MenuFactory.ShowRechargeDialog();
                return;
            }
        }
        Operation.CmdFriendFeedBack.Do(Items.IndexOf(selected), FriendItem.lastItem.rid);
    }
}
