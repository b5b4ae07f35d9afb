/*
 * Drives one gem slot in the enchase grid in the same way EnchantItem does for materials. SetData
 * fills the slot from EnchaseUI.data, loads its icon, grays it when the gem's allowed positions
 * leave out the part of the current equipment, and sets its frame; id 0 blanks and disables the
 * slot. A drag that ends on the equipment item, or on the enchase item while its Name child is
 * inactive, calls EnchaseUI.DoEnchase. A click makes it the single selected gem through the static
 * selectedItem.
 */
using UnityEngine;
using Logic;
using Logic.LPC;

public class EnchaseItem : MonoBehaviour
{
    UILabel amount;
    UISprite color;
    UITexture icon;
    GameObject Selected;


    public int propId = 0;
    public int count = 0;

    /// <summary>
    /// Shared by all gem slots; only one slot holds it at a time.
    /// </summary>
    public static EnchaseItem selectedItem = null;

    void Awake()
    {
        amount = gameObject.FindChildDeep("Amount").GetComponent<UILabel>();
        color = gameObject.FindChildDeep("Color").GetComponent<UISprite>();
        icon = gameObject.FindChildDeep("Icon").GetComponent<UITexture>();
        Selected = gameObject.FindChildDeep("SelectOb");
        //---拖拽
        gameObject.GetComponent<UIDragItem>().dragEnd += delegate(GameObject item)
        {
            GameObject target = UICamera.currentTouch.current;
            if(target != EquipEnchaseUI.singleton.equipItem)
            {
                // Besides the equipment item, only the enchase item accepts the drop, and only
                // while its Name child is inactive.
                if(target != EquipEnchaseUI.singleton.enchaseItem
                    ||(EquipEnchaseUI.singleton.enchaseItem.FindChildDeep("Name").activeInHierarchy))
                    return;
            }

            // Checks run inside DoEnchase, the same path as the enchase button.
            EnchaseUI.singleton.DoEnchase(propId);
        };
    }

    public void SetData(int id)
    {
        if (id > 0)
        {
            gameObject.GetComponent<UIDragItem>().canDrag = true;
            gameObject.GetComponent<BoxCollider>().enabled = true;
            amount.gameObject.SetActive(true);

            propId = id;
            // id must be a key in EnchaseUI.data; DataInit passes only keys with a positive count.
            count = EnchaseUI.singleton.data.AsMapping[id].AsInt;

            amount.text = count.ToString();

            ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture(BlackSmithUIM.GetEnchaseIcon(propId)),
                delegate(Object texture)
                {
                    if (icon != null)
                        icon.mainTexture = texture as Texture;
                },
            ResourceCtr.PRIORITY.NORMAL,0);

            //---判断镶嵌位置
            Property ep = BlackSmithUI.singleton.GetEquipProp();
            // Part of the equipment currently open in BlackSmithUI.
            string part = EquipM.SelectEquipPos(ep.Query<int>("equip_type"), ME.user.GetRid());
            // The slot is grayed only when the allowed positions are an array without this part; a
            // non-array value leaves it normal. DoEnchase applies the same test before sending.
            if (BlackSmithUIM.GetEnchasePos(propId).IsArray
                && BlackSmithUIM.GetEnchasePos(propId).AsArray.IndexOf(LPCValueFactory.Create(part)) < 0)
            {
                GrayCtr.StartGray(icon.transform.parent.gameObject);
            }
            else
            {
                GrayCtr.StopGray(icon.transform.parent.gameObject);
            }

            //---设置方块颜色
            switch (BlackSmithUIM.GetEnchaseColor(propId))
            {
                // The same three color tags as the enchant slots choose the frame sprite; other
                // tags hide it.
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
            // Clearing propId keeps a blank slot from acting on the id it showed before.
            propId = 0;
            gameObject.GetComponent<UIDragItem>().canDrag = false;
            gameObject.GetComponent<BoxCollider>().enabled = false;
            amount.gameObject.SetActive(false);
            color.gameObject.SetActive(false);

            icon.mainTexture = EquipEnchaseUI.emptyTex;

            GrayCtr.StopGray(icon.gameObject);
        }
    }

    void OnClick()
    {
        EquipEnchaseUI.singleton.SetSelected(null, false);

        SetSelected(true);
    }

    public void SetSelected(bool selected)
    {
        if (selected)
        {
            if (selectedItem != null)
            {
                selectedItem.SetSelected(false);
            }
            // No id is remembered across redraws; EnchaseUI.Redraw re-selects the same slot
            // object, whatever id it now holds.
            BlackSmithUI.singleton.ShowInfo("enchase",propId, false, false);
            if (propId > 0)
                selectedItem = this;
        }
        else
        {
            selectedItem = null;
        }

        // Buttons are rebuilt from the new selectedItem.
        EnchaseUI.singleton.InitButtons();

        Selected.SetActive(selected && propId > 0);
    }
}
