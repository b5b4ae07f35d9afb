/*
 * Displays one reward slot of the raffle UI and describes its reward. SetIcon takes an LPC
 * mapping, stores it in v, shows a color frame, downloads the matching icon and writes the amount.
 * GetDesc later turns the same v into description lines. The SlotStatus property drives the frame
 * sprite and effect cleanup, and ClearSlot and OnSelectedSlot reset the display. A click handler
 * registered in Awake updates InstanceRaffleUI's sell button and moves the highlight mask, using
 * the static lastSlot shared by all slots so that one clicked mask shows at a time.
 */
using UnityEngine;
using System.Collections.Generic;
using Logic;
using Logic.LPC;

public class InstanceRaffleSlot : MonoBehaviour 
{
    /// <summary>
    /// Maps the color codes returned by ColorLPC.GetColorString to color sprite names. SetIcon
    /// indexes this table with every code other than "#1", so each such code reaching it needs an
    /// entry here.
    /// </summary>
    static Dictionary<string, object> table = GameUtil.NewMapping
        ("#8", "图标（绿）", "#2", "图标（蓝）", "#3", "图标（黄）", "#7", "图标（暗金）");

    /// <summary>
    /// Slot states. Full is set only by SetIcon, which writes the backing field directly, so Full
    /// changes no sprite.
    /// </summary>
    public enum SlotStatus
    {
        Normal,
        Empty,
        Lock,
        Full,
        Unknow,
    }

    public Texture emptyIcon;
    public UITexture icon;
    public UILabel count;
    public UISprite framIcon;
    public UISprite mask;
    public UISprite color;
    public LPCValue v;
    public string rid;
    public static InstanceRaffleSlot lastSlot;

    private SlotStatus theSlotStatus;
    /// <summary>
    /// Setting the property applies visuals. Empty and Lock swap the frame sprite, and Empty also
    /// detaches any attached effect. Normal restores the square frame. Unknow calls ClearSlot,
    /// which sets the state to Normal, so the slot never rests in Unknow.
    /// </summary>
    public SlotStatus TheSlotStatus
    {
        get
        {
            return theSlotStatus;
        }
        set
        {
            theSlotStatus = value;
            if (theSlotStatus == SlotStatus.Empty)
            {
                framIcon.spriteName = "空70";
                if (gameObject != null)
                {
                    EffectHintTool.Get(gameObject).DetachEffect();
                }
            }
            else if (theSlotStatus == SlotStatus.Lock)
            {
                framIcon.spriteName = "方形锁70";
            }
            else if(theSlotStatus == SlotStatus.Unknow)
            {
                ClearSlot();
            }
            else if(theSlotStatus == SlotStatus.Normal)
            {
                framIcon.spriteName = "方形框70";
            }
        }
    }

    void Awake()
    {
        Scheduler.Call(delegate()
        {
            if (color != null)
            {
                color.gameObject.SetActive(false);
            }
            // The listener sits on this slot's own object, so go is this slot and slot is the same
            // instance whose v is read below.
            UIEventListener listener = UIEventListener.Get(gameObject);
            listener.onClick += delegate(GameObject go)
            {
                InstanceRaffleSlot slot = go.GetComponent<InstanceRaffleSlot>();
                bool bEnable = false;
                // Selling is enabled only when the slot has a rid and a mapping reward with a
                // class_id that PropertyM.IsCanSell accepts. Any other slot, including an empty
                // one, disables the sell button.
                if (!string.IsNullOrEmpty(slot.rid) && v != null && v.IsMapping && v.AsMapping["class_id"] != null)
                {
                    if (PropertyM.IsCanSell(v.AsMapping["class_id"].AsInt))
                    {
                        bEnable = true;
                    }
                }
                if (InstanceRaffleUI.instance != null)
                {
                    InstanceRaffleUI.instance.SetSellBtnEnable(bEnable);
                }
                // Shows this slot's mask and hides the previously clicked slot's mask. Because
                // lastSlot is static, this handoff works across every slot instance.
                slot.mask.gameObject.SetActive(true);
                if (lastSlot != null && lastSlot != slot)
                {
                    lastSlot.mask.gameObject.SetActive(false);
                }
                lastSlot = slot;
            };
        });
    }

    void Start()
    {
        // Masks start hidden. They appear through a click, OnSelectedSlot or OnSelect.
        if (mask != null)
        {
            mask.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Marks the slot as chosen: shows the mask, switches to Empty (which also detaches effects)
    /// and blanks the color and count. v and rid are kept, so GetDesc and the click handler still
    /// see the previous reward.
    /// </summary>
    public void OnSelectedSlot()
    {
        mask.gameObject.SetActive(true);
        TheSlotStatus = SlotStatus.Empty;

        color.gameObject.SetActive(false);
        count.text = string.Empty;
    }

    /// <summary>
    /// Resets to an empty Normal slot: empty icon, no color or amount, v null and rid empty. After
    /// this, GetDesc returns null and a click disables selling.
    /// </summary>
    public void ClearSlot()
    {
        TheSlotStatus = SlotStatus.Normal;
        icon.mainTexture = emptyIcon;
        color.gameObject.SetActive(false);
        count.text = string.Empty;
        v = null;
        rid = string.Empty;
        if (gameObject != null)
        {
            EffectHintTool.Get(gameObject).DetachEffect();
        }
    }

    /// <summary>
    /// Effects are detached and the count is blanked before the new bonus is applied, so a reused
    /// slot shows nothing left over from its previous reward.
    /// </summary>
    public void SetIcon(LPCValue bonus)
    {
        // Returns without touching v or the state when either widget is missing.
        if (color == null || count == null) { return; }
        if (gameObject != null)
        {
            EffectHintTool.Get(gameObject).DetachEffect();
        }
        // Writes the backing field directly, so the frame sprite is not changed. A null bonus
        // keeps the previous state while v becomes null.
        if (bonus != null)
        {
            theSlotStatus = SlotStatus.Full;
        }
        count.text = string.Empty;
        v = bonus;
        color.gameObject.SetActive(false);
        // The color sprite shows only for codes other than "#1". "#3" also attaches the ef_ui_040a
        // effect at z -50.
        if (bonus != null && bonus.AsMapping["color"] != null)
        {
            int colorId = bonus.AsMapping["color"].AsInt;
            string colorStr = ColorLPC.GetColorString(colorId);
            if (!colorStr.Equals("#1"))
            {
                color.gameObject.SetActive(true);
                color.spriteName = table[colorStr].ToString();
                if (gameObject != null)
                {
                    if (colorStr.Equals("#3"))
                    {
                        EffectHintTool.Get(gameObject).AttachEffect("EffectPrefabs/ef_ui_040a", gameObject.transform, new Vector3(0f, 0f, -50f));     
                    }
                }
            }
        }
        else if (color != null)
        {
            color.gameObject.SetActive(false);
        }
        // Stops after the color step for a null bonus, a non-mapping value or an empty mapping,
        // leaving the icon's current texture as it was.
        if (bonus == null || !bonus.IsMapping || bonus.AsMapping.Count == 0) { return; }
        // A class_id makes the icon come from the class id. The amount shows only above 1, so a
        // single item shows no number.
        if (bonus.AsMapping["class_id"] != null)
        {
            int classid = bonus.AsMapping["class_id"].AsInt;
            ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture(classid), delegate(UnityEngine.Object texture)
            {
                // Checked again when the callback runs: the texture is applied only if the
                // captured bonus still has the requested class_id and the icon widget is not null.
                if(bonus.AsMapping["class_id"].AsInt != classid || icon == null) { return;}
                icon.mainTexture = texture as Texture;
            });
            if (bonus.AsMapping["amount"] != null && bonus.AsMapping["amount"].AsInt > 1)
            {
                count.text = bonus.AsMapping["amount"].AsInt.ToString();
            }
        }
        else if(bonus.AsMapping["attrib"] != null)
        {
            // Rewards without a class_id are identified by the attrib string instead.
            string type = bonus.AsMapping["attrib"].AsString;
            if(type.Contains("miracle_chip"))
            {
                // The id is the text after the first slash. For "miracle_chip/12", str[1] is "12",
                // and the chip texture for id 12 is downloaded. No amount is written for chips.
                string[] str = type.Split('/');
                int id = int.Parse(str[1]);
                ResourceCtr.DownLoad(TextureLoader.GetMiracleChipTexture(id.ToString()), delegate(UnityEngine.Object texture)
                {
                    if (icon != null)
                    {
                        icon.mainTexture = texture as Texture;
                    }
                });
            }
            else
            {
                // Each currency-like attrib downloads the item icon of the same name and always
                // shows the amount, even when it is 1, unlike the class_id branch. An attrib that
                // matches no case gets no new icon and no amount.
                switch (type)
                {
                    case "money":
                        ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture("money"), delegate(UnityEngine.Object texture)
                        {
                            if (type != "money" || icon == null) { return; }
                            icon.mainTexture = texture as Texture;
                        });
                        count.text = bonus.AsMapping["amount"].AsInt.ToString();
                        break;
                    case "exp":
                        ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture("exp"), delegate(UnityEngine.Object texture)
                        {
                            if (icon != null)
                            {
                                icon.mainTexture = texture as Texture;
                            }
                        });
                        count.text = bonus.AsMapping["amount"].AsInt.ToString();
                        break;
                    case "sp":
                        ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture("sp"), delegate(UnityEngine.Object texture)
                        {
                            if (icon != null)
                            {
                                icon.mainTexture = texture as Texture;
                            }
                        });
                        count.text = bonus.AsMapping["amount"].AsInt.ToString();
                        break;
                    case "bsp":
                        ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture("bsp"), delegate(UnityEngine.Object texture)
                        {
                            if (icon != null)
                            {
                                icon.mainTexture = texture as Texture;
                            }
                        });
                        count.text = bonus.AsMapping["amount"].AsInt.ToString();
                        break;
                    case "rep":
                        ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture("rep"), delegate(UnityEngine.Object texture)
                        {
                            if (icon != null)
                            {
                                icon.mainTexture = texture as Texture;
                            }
                        });
                        count.text = bonus.AsMapping["amount"].AsInt.ToString();
                        break;
                    case "skill_point":
                        ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture("skill_point"), delegate(UnityEngine.Object texture)
                        {
                            if (icon != null)
                            {
                                icon.mainTexture = texture as Texture;
                            }
                        });
                        count.text = bonus.AsMapping["amount"].AsInt.ToString();
                        break;
                    case "embattle_num":
                        ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture("embattle_num"), delegate(UnityEngine.Object texture)
                        {
                            if (icon != null)
                            {
                                icon.mainTexture = texture as Texture;
                            }
                        });
                        count.text = bonus.AsMapping["amount"].AsInt.ToString();
                        break;
                    case "faith":
                        ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture("faith"), delegate(UnityEngine.Object texture)
                        {
                            if (icon != null)
                            {
                                icon.mainTexture = texture as Texture;
                            }
                        });
                        count.text = bonus.AsMapping["amount"].AsInt.ToString();
                        break;
                    // gem and bind_gem share the gem icon, and both attach the ef_ui_040a effect,
                    // as a "#3" color does.
                    case "gem":
                        ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture("gem"), delegate(UnityEngine.Object texture)
                        {
                            if (icon != null)
                            {
                                icon.mainTexture = texture as Texture;
                            }
                        });
                        count.text = bonus.AsMapping["amount"].AsInt.ToString();
                        if (gameObject != null)
                        {
                            EffectHintTool.Get(gameObject).AttachEffect("EffectPrefabs/ef_ui_040a", gameObject.transform, new Vector3(0f, 0f, -50f));
                        }
                        break;
                    case "bind_gem":
                        ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture("gem"), delegate(UnityEngine.Object texture)
                        {
                            if (icon != null)
                            {
                                icon.mainTexture = texture as Texture;
                            }
                        });
                        count.text = bonus.AsMapping["amount"].AsInt.ToString();
                        if (gameObject != null)
                        {
                            EffectHintTool.Get(gameObject).AttachEffect("EffectPrefabs/ef_ui_040a", gameObject.transform, new Vector3(0f, 0f, -50f));
                        }
                        break;
                    case "lineage_point":
                        ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture("lineage_point"), delegate(UnityEngine.Object texture)
                        {
                            if (icon != null)
                            {
                                icon.mainTexture = texture as Texture;
                            }
                        });
                        count.text = bonus.AsMapping["amount"].AsInt.ToString();
                        break;
                    case "totem_chip":
                        ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture("totem_chip"), delegate(UnityEngine.Object texture)
                        {
                            if (icon != null)
                            {
                                icon.mainTexture = texture as Texture;
                            }
                        });
                        count.text = bonus.AsMapping["amount"].AsInt.ToString();
                        break;
                    case "blacksmith_enchant":
                        LPCValue value = bonus.AsMapping["blacksmith_enchant"];
                        int enchant_id = bonus.AsMapping["enchant_id"].AsInt;
                        // The icon name comes from ActivityM.GetBlacksmithIcon, called with true
                        // here for enchant and with false in the enchase case below, each keyed by
                        // the reward's own id field.
                        string enchantIcon = ActivityM.GetBlacksmithIcon(true,enchant_id);
                        ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture(enchantIcon), delegate(UnityEngine.Object texture)
                        {
                            if (icon != null)
                            {
                                icon.mainTexture = texture as Texture;
                            }
                        });
                        count.text = bonus.AsMapping["amount"].AsInt.ToString();
                        break;
                    case "blacksmith_enchanse":
                        LPCValue value1 = bonus.AsMapping["blacksmith_enchase"];
                        int enchase_id = bonus.AsMapping["enchase_id"].AsInt;
                        string enchaseIcon = ActivityM.GetBlacksmithIcon(false, enchase_id);
                        ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture(enchaseIcon), delegate(UnityEngine.Object texture)
                        {
                            if (icon != null)
                            {
                                icon.mainTexture = texture as Texture;
                            }
                        });
                        count.text = bonus.AsMapping["amount"].AsInt.ToString();
                        break;
                    case "item":
                        int classId = bonus.AsMapping["class_id"].AsInt;
                        LPCValue colorLPC = bonus.AsMapping["color"];
                        string strColor = "#1";
                        if (colorLPC != null)
                        {
                            strColor = ColorLPC.GetNGUIColor(strColor);
                        }
                        ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture(classId), delegate(UnityEngine.Object texture)
                        {
                            if (icon != null)
                            {
                                icon.mainTexture = texture as Texture;                              
                            }
                        });
                        if (bonus.AsMapping.ContainsKey("amount") && bonus.AsMapping["amount"].AsInt > 1)
                        {
                            int amount = bonus.AsMapping["amount"].AsInt;
                            count.text = amount.ToString();
                        }
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Builds description lines from v, following the same order as SetIcon: class_id first, then
    /// attrib. Returns null when v is null or has neither key. The miracle_chip branch returns its
    /// own two lines early, and every other attrib falls through to return the list.
    /// </summary>
    public List<string> GetDesc()
    {
        List<string> list = new List<string>();
        LPCValue data = v;
        if (v == null) return null;
        if (data.AsMapping["class_id"] != null)
        {
            // Converts the raw mapping to an Item so PropertyDescM can describe it relative to the
            // current player's rid.
            Logic.Property prop = new Logic.Item(Logic.PropertyM.ConvertDbase(data.AsMapping));
            list.AddRange(PropertyDescM.GetDesc(prop, Logic.ME.GetRid()));
            return list;
        }
        if (data.AsMapping["attrib"] == null) { return null; }
        string type = data.AsMapping["attrib"].AsString;
        if(type.Contains("miracle_chip"))
        {
            string[] str = type.Split('/');
            int id = int.Parse(str[1]);
            IRow row = MiracleM.GetOneGodData(id);
            string name = row.Query<string>("name");
            // The owned count comes from the user's miracle_chip mapping, keyed by the id as a
            // string, and stays 0 when the mapping or the key is missing. Example: 3 owned with an
            // active_request of 10 gives "3/10".
            int count = 0;
            LPCValue lpc = Logic.ME.user.Query("miracle_chip", true);
            if (lpc != null && lpc.IsMapping && lpc.AsMapping.Count > 0 )
            {
                if (lpc.AsMapping.ContainsKey(id.ToString()))
                {
                    count = lpc.AsMapping[id.ToString()].AsInt;
                }
            }
            string strCount = string.Format("{0}/{1}", count, row.Query<int>("active_request"));
            list.Add("[ffc75a]"+name+L.InstanceRaffleSlot_1);
            list.Add(string.Format(L.InstanceRaffleSlot_2, "[ffc75a]", strCount));
            return list;
        }
        else if (type.Equals("blacksmith_enchant"))
        {
            list.AddRange(BlackSmithUIM.GetBlacksmithDesc(data.AsMapping["enchant_id"].AsInt,"enchant"));
        }
        else if (type.Equals("blacksmith_enchanse"))
        {
            list.AddRange(BlackSmithUIM.GetBlacksmithDesc(data.AsMapping["enchase_id"].AsInt, "enchase"));
        }
        else if(type.Equals("item"))
        {
            int classId =  data.AsMapping["class_id"].AsInt;
            list.AddRange(PropertyDescM.GetItemDesc(classId));
        }
        else
        {
            // Any attrib not handled above, such as money or gem, is described by
            // MysticalShopM.GetPropDesc with the attrib string.
            list.AddRange(MysticalShopM.GetPropDesc(type));
        }
        return list;
    }

    private static Dictionary<string, int> cmj = null;

    
    /// <summary>
    /// Receives NGUI's select notification: shows or hides the mask to match the selection and
    /// plays the button sound on both select and deselect.
    /// </summary>
    private void OnSelect(bool bSelected)
    {
        mask.gameObject.SetActive(bSelected);
        SoundPlay.Play("ef_btn_001", false, false);
    }
}
