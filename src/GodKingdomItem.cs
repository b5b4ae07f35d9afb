/*
 * Handles clicks on one kingdom entry, keeping a single static selection and asking GodKingdomUI
 * to show the description for its index.
 */
using UnityEngine;
using Logic;

public class GodKingdomItem : MonoBehaviour
{
    public int index = 0;
    public GameObject selectedOb;

    public static GodKingdomItem selectedItem;
    void OnClick()
    {
        if (index == 1 && ME.user.QueryAttrib("god_fire") == 0)
            return;
        Seleted(true);
    }

    public void Seleted(bool isSelect)
    {
        if (isSelect)
        {
            if (selectedItem != null && selectedItem != this)
                selectedItem.Seleted(false);
            selectedItem = this;

            GodKingdomUI.singleton.ShowDesc(index);
        }
        // Items with index 2 or 3 never toggle their highlight object.
        if( index != 2 && index != 3)
            selectedOb.SetActive(isSelect);
    }

}
