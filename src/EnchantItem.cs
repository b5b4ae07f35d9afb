/*
 * Drives one enchant-material slot in the enchant grid. EnchantUI.Redraw passes it a property id
 * through SetData, which either fills the slot from EnchantUI's count mapping and loads its icon,
 * or, for id 0, blanks the slot and disables dragging and clicks. Dropping the slot on the
 * equipment item or on an EquipEnchantItem without an active Name child sends an enchant command,
 * and clicking it makes it the one selected slot. Selection is shared through the static
 * selectedItem and EnchantUI.enchantItemPropId, so a redraw re-selects whichever slot now holds
 * the remembered id.
 */
using UnityEngine;
using Logic;

public class EnchantItem : MonoBehaviour
{
    UILabel amount;
    UISprite color;
    UITexture icon;
    GameObject Selected;


    public int propId = 0;
    public int count = 0;


    /// <summary>
    /// Single selection shared by every slot; SetSelected(true) first deselects the previous holder
    /// and stores this slot only when it holds a real id.
    /// </summary>
    public static EnchantItem selectedItem = null;

    void Awake()
    {
        amount = gameObject.FindChildDeep("Amount").GetComponent<UILabel>();
        color = gameObject.FindChildDeep("Color").GetComponent<UISprite>();
        icon = gameObject.FindChildDeep("Icon").GetComponent<UITexture>();
        Selected = gameObject.FindChildDeep("SelectOb");
        //---拖拽
        gameObject.GetComponent<UIDragItem>().dragEnd += delegate(GameObject item)
        {
            // The control under the touch when the drag ends decides whether the drop counts.
            GameObject target = UICamera.currentTouch.current;
            if(target != EquipEnchantUI.singleton.equipItem)
            {
                // Apart from the equipment item itself, a drop is accepted only inside an
                // EquipEnchantItem whose Name child is missing or inactive; any other target ends
                // the drag without a command.
                if(NGUITools.FindInParents<EquipEnchantItem>(target) == null
                    || (target.FindChildDeep("Name") != null && target.FindChildDeep("Name").activeInHierarchy))
                    return;
            }
            //---校验有没有附魔装备的位置
            if(!EnchantUI.singleton.ValidateDegree())
                return;


            // The enchant id is the propId this slot holds at drop time, and the equipment is
            // whatever BlackSmithUI currently holds in rid.
            Operation.CmdBlackSmithAction.Go("enchant", Operation.PackArgs(
                "equipment_rid", BlackSmithUI.singleton.rid,
                "enchant_id", propId));

            SoundPlay.PlayAgain("ef_btn_025");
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
            // The mapping entry for id is read directly, so id must be a key in EnchantUI.data;
            // DataInit only lists keys with a positive count.
            count = EnchantUI.singleton.data.AsMapping[id].AsInt;

            amount.text = count.ToString();

            ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture(BlackSmithUIM.GetPropertyIcon(propId)),
                delegate(Object texture)
                {
                    // The download can finish after the slot is gone, so the icon is checked
                    // before it is used.
                    if (icon != null)
                        icon.mainTexture = texture as Texture;
                        
                },
            ResourceCtr.PRIORITY.NORMAL, 0);

            //---设置方块颜色
            switch(BlackSmithUIM.GetPropertyColor(propId))
            {
                // Only the three listed color tags get a frame sprite; any other tag hides the
                // frame.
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

            icon.mainTexture = EquipEnchantUI.emptyTex;
        }

        // Restores the highlight after a redraw: when a selection exists and the remembered id has
        // moved to this slot, this slot takes over the selection.
        if(selectedItem != null && EnchantUI.enchantItemPropId > 0 && EnchantUI.enchantItemPropId == propId)
            SetSelected(true);
    }

    void OnClick()
    {
        // Clears any selection on the equipment side before this slot is selected.
        EquipEnchantUI.singleton.SetSelected(null, false);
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
            // The remembered id is stored even when propId is 0, which turns off the re-selection
            // check in SetData.
            EnchantUI.enchantItemPropId = propId;
            BlackSmithUI.singleton.ShowInfo("enchant", propId, false, true);
            if (propId > 0)
                selectedItem = this;
        }
        else
        {
            selectedItem = null;
        }
        // Buttons are rebuilt on every change so they match the new selectedItem.
        EnchantUI.singleton.InitButtons();

        Selected.SetActive(selected && propId > 0);
    }
}
