/*
 * Fills the shortcut list area with the candidates for the selected category and lets a bar slot
 * dragged back onto it be cleared. OpenBaggage reads the category from
 * ShortcutTypeControl.selectedType, closes any list it built before, and builds a
 * ShortcutScrollableUI. That object's Open adds one ShotcutScrollableItem for each active skill of
 * the character whose rid is in ShortcutPlayerControl.selectObRid, or for each entry of a fixed
 * order table. Each item's Appear later pushes its type, id and count into the ShortcutBaggageItem
 * on its game object.
 */
using UnityEngine;
using System.Collections.Generic;

/*
     * 快捷栏行囊panel    
    */
public class ShortcutBaggage : MonoBehaviour
{


    private const int initCount = 5;
    public GameObject itemPrefab;
    public AutoIncreasable aiOb;
    public float itemOffset;

    private ShortcutScrollableUI shortCutScrollableUI = null;

    /// <summary>
    /// A ShortcutItem dropped here is cleared by writing an integer 0 into its slot, which
    /// ShortcutItem.SetShortcut treats as empty because it is not an array; drops from anything
    /// else are ignored.
    /// </summary>
    void OnDrop(GameObject sender)
    {
        ShortcutItem si = sender.GetComponent<ShortcutItem>();
        if (si != null)
        {
            ShortcutPanel.singleton.SetShortcut(Logic.LPC.LPCValueFactory.Create(0), si.index);
        }
    }

    public void OpenBaggage()
    {
        ShortcutType type = ShortcutTypeControl.selectedType;

        // The previous list is closed before a new one is built, so switching category or
        // character does not stack two lists under aiOb.
        if (shortCutScrollableUI != null)
            shortCutScrollableUI.Close();


		shortCutScrollableUI = new ShortcutScrollableUI( itemPrefab, aiOb, itemOffset, initCount, aiOb.transform, type );
		shortCutScrollableUI.Open();
		// resetScrollable runs after Open, once the new items have been added.
		aiOb.resetScrollable();


    }
}

public class ShotcutScrollableItem : ScrollableItem
{
    public ShortcutType type = ShortcutType.skill;
    public int id = 0;
    public int count = 0;

    /// <summary>
    /// Returns false while no game object is bound; otherwise copies type, id and count into the
    /// attached ShortcutBaggageItem, if there is one, and returns true.
    /// </summary>
    public override bool Appear()
    {

        if (itemGameObject == null)
            return false;

        ShortcutBaggageItem item = itemGameObject.GetComponent< ShortcutBaggageItem >();

        if (item != null)
        {
            item.SetData(type, id, count);
        }


        return true;
    }

}

public class ShortcutScrollableUI : ScrollableUI
{
    public ShortcutScrollableUI( GameObject item_prefab, AutoIncreasable ai_ob, float z_offset, int init_count
        , Transform parent, ShortcutType type) : base ( item_prefab, ai_ob, z_offset, init_count, parent )
    {
        this.type = type;
    }


    private ShortcutType type = ShortcutType.skill;

    /// <summary>
    /// Order ids offered in the order category; each becomes one list entry with count 0.
    /// </summary>
    private int[] orders = { 23 };


    /// <summary>
    /// Returns the number of entries added; the item category has no case here, so it and any other
    /// type add nothing and return 0.
    /// </summary>
    public override int Open()
    {
        switch(type)
        {
            case ShortcutType.skill :
                return OpenSkill();
            case ShortcutType.order :
                return OpenOrder();
        }

        return 0;
    }

    /// <summary>
    /// Adds one entry per active skill of the selected character, with the skill's fixed level as
    /// count, and returns 0 when the rid does not resolve. For example, three active skills get
    /// indices 0, 1 and 2, and the method returns 3.
    /// </summary>
    private int OpenSkill()
    {
        Logic.Property ob = Logic.Rid.FindObjectByRid(ShortcutPlayerControl.selectObRid);
        if (ob == null)
            return 0;

         int max_num = 0;

        List<int> list = Logic.SkillM.GetActivateSkills(ob);



        foreach (int item in list)
        {

            ShotcutScrollableItem scrollItem = (ShotcutScrollableItem)CreateScrollableItem(max_num);
            scrollItem.type = type ;
            scrollItem.id = item;
            scrollItem.count = ob.GetFixedSkill(item);

            scrollableItems.Add(scrollItem);
            max_num++;
        }
         
		return max_num;
    }

    private int OpenOrder()
    {

        int max_num = 0;

        foreach (int item in orders)
        {
            ShotcutScrollableItem scrollItem = (ShotcutScrollableItem)CreateScrollableItem(max_num);
            scrollItem.type = type;
            scrollItem.id = item;
            scrollItem.count = 0;

            scrollableItems.Add(scrollItem);
            max_num++;
        }

        return max_num;

     }
     


    /// <summary>
    /// The base class builds items through this override, and the casts in OpenSkill and OpenOrder
    /// depend on it returning ShotcutScrollableItem.
    /// </summary>
    public override ScrollableItem CreateScrollableItem(int index)
    {
        return new ShotcutScrollableItem { index = index };
    }
}
