/*
 * Shows one reward slot in an alliance gamble grid and provides its description text. SetIcon must
 * run first: it stores the reward mapping in v, sets the icon, count and colour badge, and GetDesc
 * later reads v to build the tooltip lines. Icon textures arrive through asynchronous downloads,
 * so the texture may be set after SetIcon returns. OnSelect toggles the selection mask and, when
 * the slot becomes selected, plays a click sound and raises OnClickEventHandler with this item as
 * sender.
 */
using UnityEngine;
using System.Collections.Generic;
using Logic;
using Logic.LPC;

public class AlliesGambleItem : MonoBehaviour
{
    /// <summary>
    /// Reward mapping last passed to SetIcon; GetDesc returns null while it is still null.
    /// </summary>
    public LPCValue v;
    public int index;
    public UITexture icon;
    public UILabel count;
    public UISprite color;
    public UISprite mask;

    static Dictionary<string, int> bye;
    /// <summary>
    /// Maps badge keys to sprite names; SetIcon only reads the "#3" entry.
    /// </summary>
    static Dictionary<string, object> table = GameUtil.NewMapping("#8", "图标（绿）", "#2", "图标（蓝）", "#3", "图标（黄）", "#7", "图标（暗金）");

    public delegate void OnClickHandler(AlliesGambleItem sender);
    /// <summary>
    /// Raised only when the slot becomes selected, never when it is deselected.
    /// </summary>
    public event OnClickHandler OnClickEventHandler;

    void OnSelect(bool bSelected)
    {
        // The mask follows the selection state both ways, so deselecting hides it again without
        // raising the event.
        mask.gameObject.SetActive(bSelected);
        if (bSelected && OnClickEventHandler != null)
        {
            SoundPlay.Play("ef_btn_001");
            OnClickEventHandler(this);
        }
    }

    public void SetIcon(LPCValue bonus,int i)
    {
        // Clears the previous amount first, so a reused slot shows no stale number when the new
        // reward has no amount or is a single item.
        count.text = string.Empty;
        this.v = bonus;
        // The badge is hidden by default and shown again below only for odd indexes, so with index
        // 0, 2, 4 it stays hidden and with 1, 3, 5 it shows the "#3" sprite.
        color.gameObject.SetActive(false);
        
		if (i % 2 != 0)
        {
            color.gameObject.SetActive(true);
            color.spriteName = table["#3"].ToString();
        }

        // A reward without a "type" keeps the cleared count, the badge decision above and whatever
        // texture the icon already had.
        if (bonus.AsMapping["type"] == null)
			return;

        string type = bonus.AsMapping["type"].AsString;
        switch (type)
		{
            case "money":
            {
                // The download is asynchronous; the null check in the callback covers the texture
                // arriving after the icon widget is gone.
                ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture("money"), delegate(Object texture) {
                    if (icon != null)
                    {
                        icon.mainTexture = texture as Texture;
                    }
                });
                // Resource rewards always display their amount, including 1, unlike the item case
                // below.
                count.text = bonus.AsMapping["amount"].AsInt.ToString();
            } break;
            case "exp":
            {
                ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture("exp"), delegate (Object texture) {
                    if (icon != null)
                    {
                        icon.mainTexture = texture as Texture;
                    }
                });
                count.text = bonus.AsMapping["amount"].AsInt.ToString();
            } break;
            case "sp":
            {
                ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture("sp"), delegate (Object texture) {
                    if (icon != null)
                    {
                        icon.mainTexture = texture as Texture;
                    }
                });
                count.text = bonus.AsMapping["amount"].AsInt.ToString();
            } break;
            case "bsp":
            {
                ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture("bsp"), delegate (Object texture) {
                    if (icon != null)
                    {
                        icon.mainTexture = texture as Texture;
                    }
                });
                count.text = bonus.AsMapping["amount"].AsInt.ToString();
            } break;
            case "rep":
            {
                ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture("rep"), delegate (Object texture) {
                    if (icon != null)
                    {
                        icon.mainTexture = texture as Texture;
                    }
                });
                count.text = bonus.AsMapping["amount"].AsInt.ToString();
            } break;
            case "skill_point":
            {
                ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture("skill_point"), delegate (Object texture) {
                    if (icon != null)
                    {
                        icon.mainTexture = texture as Texture;
                    }
                });
                count.text = bonus.AsMapping["amount"].AsInt.ToString();
            } break;
            case "embattle_num":
            {
                ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture("embattle_num"), delegate (Object texture) {
                    if (icon != null)
                    {
                        icon.mainTexture = texture as Texture;
                    }
                });
                count.text = bonus.AsMapping["amount"].AsInt.ToString();
            } break;
            case "faith":
            {
                ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture("faith"), delegate (Object texture) {
                    if (icon != null)
                    {
                        icon.mainTexture = texture as Texture;
                    }
                });
                count.text = bonus.AsMapping["amount"].AsInt.ToString();
            } break;
            case "gem":
            {
                ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture("gem"), delegate (Object texture) {
                    if (icon != null)
                    {
                        icon.mainTexture = texture as Texture;
                    }
                });
                count.text = bonus.AsMapping["amount"].AsInt.ToString();
            } break;
            case "lineage_point":
            {
                ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture("lineage_point"), delegate (Object texture) {
                    if (icon != null)
                    {
                        icon.mainTexture = texture as Texture;
                    }
                });
                count.text = bonus.AsMapping["amount"].AsInt.ToString();
            } break;
            case "totem_chip":
            {
                ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture("totem_chip"), delegate (Object texture) {
                    if (icon != null)
                    {
                        icon.mainTexture = texture as Texture;
                    }
                });
                count.text = bonus.AsMapping["amount"].AsInt.ToString();
            } break;
            case "talent":
            {
                ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture("talent"), delegate (Object texture) {
                    if (icon != null)
                    {
                        icon.mainTexture = texture as Texture;
                    }
                }
                );
                count.text = bonus.AsMapping["amount"].AsInt.ToString();
            } break;

            // Item icons are fetched by class id rather than by a resource name.
            case "item":
            {
                int classId = bonus.AsMapping["class_id"].AsInt;

                LPCValue lpc = bonus.AsMapping["color"];
                string color = "#1";
                if (lpc != null)
                {
                    color = ColorLPC.GetNGUIColor(color);
                }
                ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture(classId), delegate (Object texture) {
                    if (icon != null)
                    {
                        icon.mainTexture = texture as Texture;
                    }
                });
                // The amount is shown only when it is greater than 1, so a single item leaves the
                // count text empty.
                if (bonus.AsMapping.ContainsKey("amount") && bonus.AsMapping["amount"].AsInt > 1)
                {
                    int value = bonus.AsMapping["amount"].AsInt;
                    count.text = value.ToString();
                }
            } break;
            // Unknown types leave the icon unchanged and the count empty.
            default: break;
        }
    }
    //获取描述
    public List<string> GetDesc()
    {
        List<string> desc = new List<string>();
        LPCValue rep = this.v;
        if (this.v == null)
            return null;

        // A mapping carrying "class_id" is described as a full item property, and this check runs
        // before the type is read.
        if (rep.AsMapping["class_id"] != null)
        {
            Property prop = new Item(PropertyM.ConvertDbase(rep.AsMapping));
            desc.AddRange(PropertyDescM.GetDesc(prop, ME.GetRid()));
            return desc;
        }

        // Returns null rather than an empty list when there is no type, so callers must handle
        // both null and empty results.
        if (rep.AsMapping["type"] == null)
            return null;

        string rewardType = rep.AsMapping["type"].AsString;

        // Chip reward types carry their id after a slash; for "miracle_chip/12", Split gives
        // ["miracle_chip", "12"] and chip becomes 12.
        if (rewardType.Contains("miracle_chip"))
        {
            string[] arr = rewardType.Split('/');
            int chip = int.Parse(arr[1]);

            IRow row = MiracleM.GetOneGodData(chip);

            // 名字
            string name = row.Query<string>("name");
            int ownedCount = 0;
            // The user's owned chips are stored as a mapping keyed by the chip id as a string, so
            // chip 12 is read under "12".
            LPCValue mapping = ME.user.Query("miracle_chip", true);

            // Any missing piece (no mapping, not a mapping, empty, or no entry for this chip)
            // leaves ownedCount at 0.
            if (mapping != null && mapping.IsMapping && mapping.AsMapping.Count > 0 && mapping.AsMapping.ContainsKey(chip.ToString()))
            {
                ownedCount = mapping.AsMapping[chip.ToString()].AsInt;
            }

            // Progress pairs owned against required chips; with 3 owned and active_request 10 the
            // text is "3/10".
            string progress = string.Format("{0}/{1}", ownedCount, row.Query<int>("active_request"));

            // The name line gets the "[ffc75a]" colour prefix, and the progress line passes the
            // same colour code as the first format argument.
            desc.Add("[ffc75a]" + name + L.AlliesGambleItem_1);
            desc.Add(string.Format(L.AlliesGambleItem_2, "[ffc75a]", progress));

            return desc;
        }

        if (rewardType.Equals("item"))
        {
            int classId = rep.AsMapping["class_id"].AsInt;
            desc.AddRange(PropertyDescM.GetItemDesc(classId));
        }
        else
        {
            // Every other type falls through to a description looked up by the type string itself.
            desc.AddRange(MysticalShopM.GetPropDesc(rewardType));
        }

        return desc;
    }
}
