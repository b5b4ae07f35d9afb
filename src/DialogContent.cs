using UnityEngine;
using Logic;
using Logic.LPC;

/// <summary>
/// Text and choices of the NPC talk Dialog: shows the current menu's "content" and its "items".
/// A single item goes to the next-page button; several get one option button each (kept in
/// Dialog.items, which the Dialog clears), and clicking one sends it as the menu's choice.
/// </summary>
public class DialogContent : MonoBehaviour
{
    public UILabel contentLabel;
    public NextPageButton nextPage;
    public GameObject itemPrefab;
    public UIGrid itemGrid;

    public void ShowContent()
    {
        LPCValue menu = MenuM.CurrMenu;
        if (menu == null || !menu.IsMapping)
        {
            return;
        }
        contentLabel.text = menu.AsMapping.ContainsKey("content") ? menu.AsMapping["content"].AsString : string.Empty;

        LPCValue items = menu.AsMapping["items"];
        if (items == null || !items.IsArray || items.AsArray.Count == 0)
        {
            return;
        }
        if (items.AsArray.Count == 1 && nextPage != null)
        {
            nextPage.Show(items.AsArray[0]);
            return;
        }
        foreach (LPCValue item in items.AsArray.Values)
        {
            LPCValue choice = item;
            GameObject ob = GameObjectLoader.InstantiateLayer(itemPrefab, itemGrid.transform);
            ob.SetActive(true);
            UILabel label = ob.GetComponentInChildren<UILabel>();
            if (label != null && choice.IsMapping && choice.AsMapping.ContainsKey("name"))
            {
                label.text = choice.AsMapping["name"].AsString;
            }
            U3DUtil.Get<CButton>(ob).ClickHandler += delegate(GameObject sender)
            {
                MenuM.SelectMenuItem(choice);
                MenuFactory.HideMenu();
            };
            Dialog.items.Add(ob);
        }
        itemGrid.Reposition();
    }
}
