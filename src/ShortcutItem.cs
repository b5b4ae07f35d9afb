/*
 * Controls one slot of the shortcut bar: it shows the slot's skill, item or order, accepts drops
 * and offers a remove menu. ShortcutPanel owns the slot data and calls SetShortcut with either a
 * [type, id] array or a non-array value for an empty slot. The slot keeps that value and shares it
 * with a ShortcutDragItem it adds to itself. The slot can then be dragged onto another slot to
 * swap the two, or onto the list to clear it. Drops and the remove button go back through
 * ShortcutPanel, which updates its array and calls SetShortcut here again.
 */
using System.Collections.Generic;
using UnityEngine;
using Logic;
using Logic.LPC;
/// <summary>
/// 快捷键Item
/// </summary>
public class ShortcutItem : MonoBehaviour
{
    public GameObject background;//背景
    public GameObject menu;//菜单
    public Material clickMat;
    public GameObject icon;//icon
    public StyledText count;//道具个数
    public int index = 0;//序位
    public GameObject disable;//道具没有时显示无效状态

    /// <summary>
    /// Shared by all slots, so at most one slot shows the highlight and menu at a time.
    /// </summary>
    private static ShortcutItem selectedItem;//选中项

    /// <summary>
    /// Captured from the icon's texture in Awake and restored whenever the slot becomes empty.
    /// </summary>
    private Texture emptyIcon = null; //无快捷键时Icon

    private LPCValue data = null;//含icon信息的静态数据
    private ShortcutDragItem dragItem;

    void Awake()
    {
        Scheduler.Call(() =>
        {
        // SetShortcut uses dragItem and emptyIcon, so it needs this callback to have run first.
        dragItem = gameObject.AddComponent<ShortcutDragItem>();

        CButton button = menu.GetComponent<CButton>();
        button.ClickHandler += RemoveShortcut;

        emptyIcon = icon.renderer.material.mainTexture; //默认icon
        }
        );

    }

    void Start()
    {

        Scheduler.Call(() =>
        {
        HideClicked();
        }
        );
    }

    /// <summary>
    /// A drop from another slot swaps the two slots, and a drop from a list entry writes that
    /// entry's data into this slot; anything else is ignored.
    /// </summary>
    void OnDrop(GameObject sender)
    {

        ShortcutItem si = sender.GetComponent<ShortcutItem>();
        if (si == null)
        {
            ShortcutDragItem sdi = sender.GetComponent<ShortcutDragItem>();

            if (sdi == null)
                return;

            ShortcutPanel.singleton.SetShortcut(sdi.data, index);

        }
        else
        {
            ShortcutPanel.singleton.SwapShortcup( index , si.index );
        }
    }


    public void SetShortcut( LPCValue data)
    {
        this.data = data;

        // A non-array value or an empty array counts as an empty slot: the default icon comes
        // back, the count is cleared, the disabled mark is hidden and dragging is turned off.
        if (!data.IsArray || data.AsArray.Count == 0)
        {
            dragItem.data = null;
            icon.renderer.material.mainTexture = emptyIcon;
            count.refreshText(string.Empty);
            disable.SetActive(false);
        }
        else
        {
            dragItem.data = data;

            // A non-empty array is read as [type, id], the layout that ShortcutBaggageItem builds.
            int type = data.AsArray[0].AsInt;
            int id = data.AsArray[1].AsInt;
            switch (type)
            {
                case (int)ShortcutType.skill:
                    ResourceCtr.DownLoad(TextureLoader.GetSkillIconTexture( SkillM.GetSkillIcon(id) ),
                         (Object texture) =>
                         {
                             if (icon != null)
                             {
                                 icon.renderer.material.mainTexture = texture as Texture;
                             }
                         }
                          , ResourceCtr.PRIORITY.NORMAL);

                    disable.SetActive(false);
                    count.refreshText(string.Empty);
                    break;

                case (int)ShortcutType.item :
                    ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture( id ),
                         (Object texture) =>
                         {
                             if (icon != null)
                             {
                                 icon.renderer.material.mainTexture = texture as Texture;
                             }
                         }
                          , ResourceCtr.PRIORITY.NORMAL);

                    SetItemCount(id);
                    break;

                case (int)ShortcutType.order:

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

                    disable.SetActive(false);
                    count.refreshText(string.Empty);
                    break;
            }

        }
    }

    /// <summary>
    /// Sums the amounts of all carried properties on baggage page 1 whose class id matches; for
    /// example, stacks of 3 and 2 show 5. A total of 0 also shows the slot as disabled.
    /// </summary>
    private void SetItemCount(int id)
    {
        int itemCount = 0;

        Dictionary<string, Property> items = Logic.ME.user.baggage.GetPageCarry(1);

        foreach (string key in items.Keys)
        {
            Property prop = items[key];
            if (prop.GetClassID() == id)
            {
                itemCount += prop.GetAmount();
            }
        }

        if(itemCount == 0)
        {
            disable.SetActive(true);
        }
        else
        {
            disable.SetActive(false);
        }


        count.refreshText(itemCount.ToString());

    }


    /// <summary>
    /// Clears this slot in ShortcutPanel with an integer 0, which comes back here through
    /// SetShortcut as an empty slot.
    /// </summary>
    void RemoveShortcut(GameObject sender)
    {
        menu.SetActive(false);

        ShortcutPanel.singleton.SetShortcut(Logic.LPC.LPCValueFactory.Create(0), index);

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
        if (!selected && selectedItem == this)
        {
            // The menu stays open when the last UI hit was the menu itself, so pressing remove
            // does not hide it first.
            if (UICamera.lastHit.collider == null || UICamera.lastHit.collider.gameObject != menu)
            {
                selectedItem = null;

                HideClicked();
            }
        }
    }

    void ShowClicked()
    {
        // The highlight is added as a second material, and the menu and description appear only
        // for a filled slot.
        background.renderer.materials = new Material[] {background.renderer.materials[0], clickMat};

        if (data != null && data.IsArray && data.AsArray.Count > 0)
        {
            menu.SetActive(true);
            ShortcutInfo.singeleton.ShowInfo((ShortcutType)data.AsArray[0].AsInt, data.AsArray[1].AsInt);
        }
    }

    void HideClicked()
    {

        // Keeps only the first material, which removes the highlight added in ShowClicked.
        background.renderer.materials = new Material[] { background.renderer.materials[0] };
        menu.SetActive(false);

    }




}
