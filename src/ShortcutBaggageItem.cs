/*
 * Shows one candidate skill, item or order in the shortcut list and lets it be assigned to the
 * bar. SetData packs type and id into a two-element LPC array and shares it with the attached
 * ShortcutDragItem, so the entry can be dragged onto a ShortcutItem. It also fills the icon, name
 * and count for each type. Clicking the icon selects the entry through a static field, then shows
 * its menu, its selection mark and the ShortcutInfo description. Clicking the menu button places
 * the data in the first free bar slot through ShortcutPanel.
 */
using UnityEngine;

public class ShortcutBaggageItem : MonoBehaviour
{

    public GameObject icon; //icon
    public GameObject selectOb; //选中标识
    public StyledText itemName;//技能名称
    public StyledText itemCount;//技能/道具个数
    public ShortcutDragItem dragItem; //拖拽
    public CButton iconButton;

    public GameObject menu;
    private Logic.LPC.LPCValue data; //静态数据（serilization 内数据）

    /// <summary>
    /// Shared by all list entries, so selecting one entry hides the one selected before.
    /// </summary>
    private static ShortcutBaggageItem selectedItem = null;//选中项


    void Start()
    {
        Scheduler.Call(() =>
        {
        CButton button = menu.GetComponent<CButton>();
        button.ClickHandler += SetShortCut;

        dragItem.DropHandler += OnDrop;

        iconButton.ClickHandler += IconClicked;

        HideClicked();
        }
        );
    }

    private void IconClicked(GameObject sender)
    {
        OnClick();
    }

    /// <summary>
    /// Hides the menu and passes the stored data to ShortcutPanel.SetShortcut(data), which fills
    /// the first empty slot or, when all slots are full, slot 0.
    /// </summary>
    private void SetShortCut( GameObject sender )
    {
        menu.SetActive(false);

        //进行快捷键设置
        ShortcutPanel.singleton.SetShortcut(data);

    }

    /// <summary>
    /// Builds the [type, id] array that ShortcutItem, ShortcutPanel and ShowClicked read back by
    /// index 0 and 1; count is not stored in it.
    /// </summary>
    private Logic.LPC.LPCValue GetShortcutData( ShortcutType type, int id )
    {
        Logic.LPC.LPCValue value = Logic.LPC.LPCValueFactory.CreateArray();

        value.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)type));
        value.AsArray.Add(Logic.LPC.LPCValueFactory.Create(id));

        return value;
    }


    void OnClick()
    {

        if (selectedItem != null)
            selectedItem.HideClicked();

        selectedItem = this;
        ShowClicked();
    }

    void OnSelect(bool selected)
    {
        // Only the selected entry hides on deselection, and only when the last UI hit was not its
        // menu, so a press on the menu keeps it open.
        if (!selected && selectedItem == this)
        {
            if (UICamera.lastHit.collider == null || UICamera.lastHit.collider.gameObject != menu)
            {
                selectedItem = null;

                HideClicked();
            }
        }
    }

    void OnDrop( GameObject sender )
    {
        ShortcutItem si = sender.GetComponent<ShortcutItem>();
        if (si != null)
        {
            ShortcutPanel.singleton.SetShortcut(Logic.LPC.LPCValueFactory.Create(0), si.index);
        }


    }




    void ShowClicked()
    {
        menu.SetActive(true);

        selectOb.SetActive(true);


        // Type and id are read back from the [type, id] array built by SetData, so data has to be
        // set before this runs.
        ShortcutInfo.singeleton.ShowInfo((ShortcutType)data.AsArray[0].AsInt, data.AsArray[1].AsInt);
    }

    void HideClicked()
    {
        menu.SetActive(false);
        selectOb.SetActive(false);
    }

    public void SetData(ShortcutType type, int id, int count)
    {
        data = GetShortcutData(type, id);
        dragItem.data = data;

        switch (type)
        {
            case ShortcutType.skill:

                Logic.Dbase db = Logic.SkillM.GetSkillInfo(id);

                // The icon texture loads asynchronously, and the callback checks icon before
                // assigning the texture.
                ResourceCtr.DownLoad(TextureLoader.GetSkillIconTexture(db.Query("icon", 0)),
                         (Object texture) =>
                         {
                             if (icon != null)
                             {
                                 icon.renderer.material.mainTexture = texture as Texture;
                             }
                         }
                          , ResourceCtr.PRIORITY.NORMAL);

                itemName.refreshText(db.Query("name", string.Empty));
                // For skills the count is shown as a level; for example, count 3 shows "LV.3".
                itemCount.refreshText("LV." + count);
                break;

            case ShortcutType.item:
                ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture(id),
                         (Object texture) =>
                         {
                             if (icon != null)
                             {
                                 icon.renderer.material.mainTexture = texture as Texture;
                             }
                         }
                          , ResourceCtr.PRIORITY.NORMAL);

                itemName.refreshText(Logic.ItemM.GetItemName(id));
                itemCount.refreshText(count.ToString());
                break;
            // Orders build the icon path from the id and leave the itemCount text unchanged.
            case ShortcutType.order:
                string path = "Textures/skillIcon/skillicon_" + id;

                ResourceCtr.DownLoad(path,
                         (Object texture) =>
                         {
                             if (icon != null)
                             {
                                 icon.renderer.material.mainTexture = texture as Texture;
                             }
                         }
                          , ResourceCtr.PRIORITY.NORMAL);

                itemName.refreshText(GetOrderName(id));
                break;
        }



    }


    /// <summary>
    /// Maps an order id to its label; ids without a case give an empty name.
    /// </summary>
    private string GetOrderName(int order)
    {
        switch (order)
        {
            case 23 : return "攻击";
            case 132 : return "防御";
            case 149 : return "逃跑";         
            default : return string.Empty;
        }
    }

}
