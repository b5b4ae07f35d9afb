/*
 * Shows one VIP gift slot. SetData shows a locked frame for null, or the normal frame with a
 * downloaded icon, and clicking a filled slot selects it. selectItem is a single static selection
 * shared by all slots: selecting one deselects the previous one and shows its description in
 * VipUI.
 */
using System;
using UnityEngine;
using Logic;
using Logic.LPC;

public class VipGiftItem : MonoBehaviour
{
    public UISprite frame;
    public UITexture icon;
    public GameObject selectOb;
    public UILabel amountLabel;
    Texture emptyIcon;

    /// <summary>
    /// A null value means a locked slot, which OnClick ignores.
    /// </summary>
    LPCValue data;

    public static VipGiftItem selectItem = null;
    void Awake()
    {
        amountLabel.text = string.Empty;
        emptyIcon = icon.mainTexture;
    }

    public void SetData(LPCValue v)
    {
        data = v;
        if (data == null)
        {
            frame.spriteName = "方形锁70";
            return;
        }
        frame.spriteName = "方形框70";

        string iconStr = data.AsMapping["icon"].AsString; ;
        // Reset first so the previous gift's icon is not shown while the new one loads.
        icon.mainTexture = emptyIcon;
        ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture(iconStr),
            delegate(UnityEngine.Object ob)
            {
                // 它可能会在回调返回前被销毁
                if (icon == null)
                    return;

                icon.mainTexture = ob as Texture;
            }
        );
    }

    void OnClick()
    {
        if (data == null)
            return;

        SetSelected(true);
    }

    public void SetSelected(bool selected)
    {
        if (selected)
        {
            // Deselects the previous slot, so at most one selection marker is shown at a time.
            if (selectItem != null)
            {
                selectItem.SetSelected(false);
            }
            selectItem = this;

            VipUI.singleton.ShowGiftInfo(data.AsMapping["desc"].AsString);
        }
        selectOb.SetActive(selected);
    }
}
