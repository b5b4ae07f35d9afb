/*
 * Makes one selectable jigsaw entry inside the activity dialog. Its child name label, icon and
 * highlight object are found by name. A click marks it as the single static selectedItem, which
 * clears the previous item's highlight. The dialog's confirm button later reads suitId from that
 * item.
 */
using System;

public class JigsawSelectItem : UnityEngine.MonoBehaviour
{
    public JigsawSelectItem()
    {
    }

    private void Awake()
    {
        Scheduler.Call(delegate
        {
            this.jigsawName = U3DUtil.FindChildDeep(base.gameObject, "Name").GetComponent<UILabel>();
            this.icon = U3DUtil.FindChildDeep(base.gameObject, "Icon").GetComponent<UITexture>();
            this.selectedOb = U3DUtil.FindChildDeep(base.gameObject, "selectOb");
        });
    }

    private void OnClick()
    {
        this.SetSelected(true);
    }

    /// <summary>
    /// Selecting first deselects the previous item, which writes that item's name into the dialog
    /// label; this call then overwrites it with its own name. A call with false alone hides the
    /// highlight but still shows this item's name, and every call relies on
    /// JigsawActivityDialog.singleton being set.
    /// </summary>
    public void SetSelected(bool selected)
    {
        if (selected)
        {
            if (JigsawSelectItem.selectedItem != null)
            {
                JigsawSelectItem.selectedItem.SetSelected(false);
            }

            SoundPlay.Play("ef_btn_001", false, false);
            JigsawSelectItem.selectedItem = this;
        }

        this.selectedOb.SetActive(selected);
        if (this.jigsawName != null)
        {
            JigsawActivityDialog.singleton.selectName.text = string.Format("[ffc75a]{0}", this.jigsawName.text);
        }
    }

    public void SetData(IRow row)
    {
        if (row == null)
        {
            return;
        }

        // suitId, read from the row's suit column, is what the confirm button passes on to the
        // jigsaw view.
        this.suitId = row.Query<int>("suit");
        string iconId = row.Query<string>("tag_icon");
        if (this.jigsawName != null)
        {
            this.jigsawName.text = row.Query<string>("name");
        }

        ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture(iconId), delegate (UnityEngine.Object ob)
        {
            if (this.icon != null)
            {
                this.icon.GetComponent<UITexture>().mainTexture = (ob as UnityEngine.Texture);
            }
        }, ResourceCtr.PRIORITY.NORMAL, 0);
    }

    private UITexture icon;

    private UILabel jigsawName;

    private UnityEngine.GameObject selectedOb;

    public static JigsawSelectItem selectedItem;

    public int suitId;
}
