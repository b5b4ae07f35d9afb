/*
 * Shows one daily VIP gift, taken by index from QQVipDayGiftUI.singleton.reward, with its count
 * and downloaded icon. Clicking the icon makes it the single selected gift in QQVipDayGiftUI and
 * puts its description into QQVipUI's info panel. SetData also labels the gift with its 1-based
 * level and can select it; SetAddData fills extra slots without either step.
 */
using Logic.LPC;
using UnityEngine;

public partial class QQVipDayGiftItem : MonoBehaviour
{
    UITexture icon;
    GameObject level;
    UILabel numLabel;
    GameObject selectOb;
    public LPCValue data;

    void Awake()
    {
        // The click handler is attached in Awake, which runs as soon as QQVipDayGiftUI adds this
        // component.
        U3DUtil.FindChild(gameObject, "Icon").GetComponent<CButton>().ClickHandler += Setselected;
        icon = U3DUtil.FindChild(gameObject, "Icon").GetComponent<UITexture>();
        numLabel = U3DUtil.FindChild(gameObject, "Num").GetComponent<UILabel>();
        selectOb = U3DUtil.FindChild(gameObject, "Select");
        level = U3DUtil.FindChild(gameObject, "Lv");
    }

    void Setselected(GameObject sender)
    {
        if (QQVipDayGiftUI.singleton.SelectedOb != null)
        {
            QQVipDayGiftUI.singleton.SelectedOb.SetSelected(false);
        }
        SetSelected(true);
        QQVipDayGiftUI.singleton.SelectedOb = this;

        QQVipUI.singleton.infoPanel.UpdateText(data.AsMapping["desc"].AsString);
    }

    public void SetSelected(bool selected)
    {
        selectOb.SetActive(selected);
    }

    public void SetData(int index, bool selected)
    {
        data = QQVipDayGiftUI.singleton.reward.AsArray[index];
        numLabel.text = data.AsMapping["count"].AsString;
        // The level sprite is named by the 1-based position; for example, index 0 uses "1".
        level.GetComponent<UISprite>().spriteName = (index + 1).ToString();
        string icon_path = data.AsMapping["icon"].AsString;
        ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture(icon_path),
            delegate(UnityEngine.Object ob)
            {
                if (icon == null)
                    return;
                icon.mainTexture = ob as Texture;
            });
        if (selected)
        {
            // The sender is not used, so null is passed to select this entry.
            Setselected(null);
        }
    }

    public void SetAddData(int index)
    {
        data = QQVipDayGiftUI.singleton.reward.AsArray[index];
        numLabel.text = data.AsMapping["count"].AsString;
        string icon_path = data.AsMapping["icon"].AsString;
        ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture(icon_path),
            delegate(UnityEngine.Object ob)
            {
                if (icon == null)
                    return;
                icon.mainTexture = ob as Texture;
            });
    }
}
