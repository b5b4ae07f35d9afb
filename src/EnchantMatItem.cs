/*
 * Drives one slot of the material grid. SetData fills the slot from the owning EnchantMatUI's
 * current data mapping and bag type, or blanks it for id 0 or below, and a click makes it the
 * single selected slot. Selection is shared through the static selectedItem and
 * EnchantMatUI.enchantItemPropId. Selecting one slot first deselects the previous one, then
 * refreshes the panel's info text and action buttons.
 */
using UnityEngine;
using Logic;

public class EnchantMatItem : MonoBehaviour
{
    #region BackEnd
    private UILabel amount;
    private UISprite color;
    private UITexture icon;
    private GameObject Selected;

    public int propId;
    public int count;

    public static EnchantMatItem selectedItem = null;

    private Texture emptyTex;

    void Awake()
    {
        amount = U3DUtil.FindChildDeep(gameObject, "Amount").GetComponent<UILabel>();
        color = U3DUtil.FindChildDeep(gameObject, "Color").GetComponent<UISprite>();
        icon = U3DUtil.FindChildDeep(gameObject, "Icon").GetComponent<UITexture>();
        // Keeps the prefab's starting texture so that an emptied slot, as in SetData(0), can
        // restore it.
        emptyTex = icon.mainTexture;
        Selected = U3DUtil.FindChildDeep(gameObject, "SelectOb");
    }

    public void SetData(int id)
    {
        if (id > 0)
        {
            gameObject.GetComponent<BoxCollider>().enabled = true;

            amount.gameObject.SetActive(true);

            propId = id;
            // The count is looked up by id in the panel's mapping, so id must be a key of
            // EnchantMatUI.singleton.data.
            count = EnchantMatUI.singleton.data.AsMapping[id].AsInt;
            amount.text = count.ToString();

            string iconKey = string.Empty;
            string ColorFlag = string.Empty;
            if (EnchantMatUI.singleton.bagType == "enchant")
            {
                iconKey = BlackSmithUIM.GetPropertyIcon(propId);
                ColorFlag = BlackSmithUIM.GetPropertyColor(propId);
            }
            else if (EnchantMatUI.singleton.bagType == "enchase")
            {
                iconKey = BlackSmithUIM.GetEnchaseIcon(propId);
                ColorFlag = BlackSmithUIM.GetEnchaseColor(propId);
            }

            // The icon loads through a callback, which checks icon because the slot may be gone by
            // the time the load completes.
            ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture(iconKey),
                delegate(UnityEngine.Object texture)
                {
                    if (icon != null)
                    {
                        icon.mainTexture = texture as Texture;
                    }
                }, ResourceCtr.PRIORITY.NORMAL, 0);

            // The colour flag picks a frame sprite. Any other flag, including the empty string
            // left by an unknown bagType, hides the frame.
            switch (ColorFlag)
            {
                case "[46bfb8]":
                    color.gameObject.SetActive(true);
                    color.spriteName = "图标（蓝）";
                    break;
                case "[ffc75a]":
                    color.gameObject.SetActive(true);
                    color.spriteName = "图标（黄）";
                    break;
                case "[e4751b]":
                    color.gameObject.SetActive(true);
                    color.spriteName = "图标（暗金）";
                    break;
                default:
                    color.gameObject.SetActive(false);
                    break;
            }
        }
        else
        {
            propId = 0;

            gameObject.GetComponent<BoxCollider>().enabled = false;

            amount.gameObject.SetActive(false);
            color.gameObject.SetActive(false);

            icon.mainTexture = emptyTex;
        }

        // Restores the highlight after a redraw when a selection is active and this slot now holds
        // the remembered prop id.
        if (selectedItem != null && EnchantMatUI.enchantItemPropId > 0 && EnchantMatUI.enchantItemPropId == propId)
        {
            SetSelected(true);
        }
    }

    void OnClick()
    {
        SetSelected(true);

        EnchantMatUI.singleton.InitButtons();
    }

    public void SetSelected(bool selected)
    {
        if (selected)
        {
            // Deselecting the previous slot sets selectedItem to null. This also happens when a
            // slot reselects itself, and the reference is set again below.
            if (selectedItem != null)
                selectedItem.SetSelected(false);

            EnchantMatUI.enchantItemPropId = propId;
            EnchantMatUI.singleton.ShowInfo(propId);
            // An empty slot still updates the remembered id and info text, but it never becomes
            // selectedItem and is never highlighted.
            if (propId > 0)
            {
                selectedItem = this;
            }
        }
        else
        {
            selectedItem = null;
        }

        EnchantMatUI.singleton.InitButtons();

        Selected.SetActive(selected && propId > 0);
    }

    #endregion
}
