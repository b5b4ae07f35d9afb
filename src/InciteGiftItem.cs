/*
 * Drives one gift slot in the incite panel. It shows an item's frame, count and downloaded icon,
 * or a locked frame when given null. InciteUI.ShowInfo fills the slots. Clicking a filled slot
 * makes it InciteUI's single selected gift and calls UpdateStatus, which refreshes the description
 * and the claim button.
 */
using Logic.LPC;
using UnityEngine;

public partial class InciteGiftItem : MonoBehaviour
{
    UISprite frame;
    UITexture icon;
    UILabel amount;
    GameObject selectOb;
    public LPCValue data;

    void Awake()
    {
        // Children are looked up by name anywhere under this object, so the prefab must keep these
        // exact names.
        frame = U3DUtil.FindChildDeep(gameObject, "Sprite (图标框)").GetComponent<UISprite>();
        icon = U3DUtil.FindChildDeep(gameObject, "Icon").GetComponent<UITexture>();
        amount = U3DUtil.FindChildDeep(gameObject, "Amount").GetComponent<UILabel>();
        selectOb = U3DUtil.FindChildDeep(gameObject, "Sprite (图标点击)");
    }

    void OnClick()
    {
        if (data == null)
            return;
        
        if (InciteUI.singleton.selectedGiftItem != null)
        {
            InciteUI.singleton.selectedGiftItem.SetSelected(false);
        }
        InciteUI.singleton.selectedGiftItem = this;
        InciteUI.singleton.UpdateStatus();
        SetSelected(true);
    }

    public void SetSelected(bool selected)
    {
        selectOb.SetActive(selected);
    }

    public void SetData(LPCValue v)
    {
        data = v;
        // A null entry marks a slot with no gift; it gets the locked frame and shows no
        // count or icon.
        if (data == null)
        {
            frame.spriteName = "方形锁70";
            amount.text = "";
            icon.mainTexture = null;
            return;
        }
        frame.spriteName = "方形框70";
        amount.text = data.AsMapping["count"].AsString;
        string icon_path = data.AsMapping["icon"].AsString;
        ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture(icon_path),
            delegate(UnityEngine.Object ob)
            {
                if (icon == null)
                    return;
                icon.mainTexture = ob as Texture;
            });

        // When nothing is selected yet, the first filled slot selects itself and becomes the
        // highlighted gift.
        if (InciteUI.singleton.selectedGiftItem == null)
        {
            OnClick();
        }

        // If this slot is the selected one, UpdateStatus runs again so the description matches the
        // new data.
        if (InciteUI.singleton.selectedGiftItem.gameObject == gameObject)
        {
            InciteUI.singleton.selectedGiftItem = this;
            InciteUI.singleton.UpdateStatus();
        }
    }
}
