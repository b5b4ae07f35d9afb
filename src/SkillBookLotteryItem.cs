/*
 * Represents one book slot on the draw screen and keeps a single selection across all slots
 * through the static selectedItem. UpdateData reloads the slot's icon and level label from
 * SkillShopM. When the slot's book changes, it also moves the selection: a new book selects this
 * slot, and a slot that empties passes the selection to the nearest earlier occupied slot. Every
 * selection change ends in SkillBookLottery.ShowSkillBookInfo for this slot's index.
 */
using System;
using UnityEngine;
using Logic;

// 技能之书，物品条目
public class SkillBookLotteryItem : MonoBehaviour
{
    private GameObject icon;
    private GameObject selectedOb;

    private Texture emptyIcon;
    public int index;
    public int skillID;
    private GameObject level;
    public static SkillBookLotteryItem selectedItem;

    private void Awake()
    {
        Scheduler.Call(delegate()
        {
            this.icon = U3DUtil.FindChild(base.gameObject, "Icon");
            this.selectedOb = U3DUtil.FindChild(base.gameObject, "Selected");
            this.level = U3DUtil.FindChild(base.gameObject, "Level");
            // The starting texture is kept as emptyIcon and restored whenever the slot has no
            // book.
            this.emptyIcon = this.icon.GetComponent<UITexture>().mainTexture;
        });
    }

    private void OnClick()
    {
        this.SetSelected(true);
    }

    public void SetData(int index)
    {
        this.index = index;
        this.UpdateData();
    }

    public void UpdateData()
    {
        if (this.level != null)
        {
            this.level.gameObject.SetActive(false);
        }
        int newID = SkillShopM.GetSkillBookID(this.index);
        if (newID == 0)
        {
            this.icon.GetComponent<UITexture>().mainTexture = this.emptyIcon;
        }
        else
        {
            int id = newID;
            string iconname = SkillM.GetSkillBookIcon(id);
            ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture(iconname), delegate (UnityEngine.Object ob)
            {
                if (id == newID && this.icon != null)
                {
                    this.icon.GetComponent<UITexture>().mainTexture = (ob as UnityEngine.Texture);
                }
            }, ResourceCtr.PRIORITY.NORMAL, 0);
            int level = SkillShopM.GetSkillBookLevel(this.index);
            // Only levels 1 to 5 get a label; level 3, for example, reads entry 2 of both
            // levelEnDesc and skillBookColor.
            if (this.level != null && level > 0 && level <= 5)
            {
                UILabel label = this.level.GetComponent<UILabel>();
                if (label != null)
                {
                    string str = SkillShopM.levelEnDesc[level - 1];
                    string terColor = SkillShopM.skillBookColor[level - 1];
                    label.text = terColor + str;
                    label.gameObject.SetActive(true);
                }
            }
        }
        if (this.skillID != newID)
        {
            if (newID == 0)
            {
                int count = SkillBookLottery.singleton.books.Count;
                // Walks backward with wrap-around. With 6 books and index 0, it checks slots 5, 4,
                // 3, 2 and 1 and selects the first that holds a book.
                for (int i = 1; i < count; i++)
                {
                    int preSkillIndex = (this.index + count - i) % count;
                    if (SkillShopM.GetSkillBookID(preSkillIndex) > 0)
                    {
                        SkillBookLottery.singleton.books[preSkillIndex].GetComponent<SkillBookLotteryItem>().SetSelected(true);
                        break;
                    }
                }
                // If no occupied slot was found and this slot is still selected, the info panel is
                // refreshed for the now-empty slot.
                if (selectedItem == this)
                {
                    SkillBookLottery.singleton.ShowSkillBookInfo(this.index);
                }
            }
            else
            {
                this.SetSelected(true);
            }
        }
        // skillID is updated last, so the comparison above sees the previous value.
        this.skillID = newID;
    }

    public void SetSelected(bool selected)
    {
        if (selected)
        {
            // The previous item is deselected first, so its ShowSkillBookInfo call runs before
            // this item's and the panel ends up showing this slot.
            if (SkillBookLotteryItem.selectedItem != null)
            {
                SkillBookLotteryItem.selectedItem.SetSelected(false);
            }
            SkillBookLotteryItem.selectedItem = this;
        }
        this.selectedOb.SetActive(selected);
        SkillBookLottery.singleton.ShowSkillBookInfo(this.index);
    }
}
