/*
 * Fills the dialog's name label from the current menu's mapping: an explicit "name" wins,
 * otherwise the name is queried from the object found at "target_address" or, failing that, "who".
 * The game object is hidden when the menu carries "forbid_style", has none of these keys, or
 * yields an empty name, and is shown otherwise.
 */
using UnityEngine;
using Logic;
using Logic.LPC;

public class DialogObName : MonoBehaviour
{
    public UILabel stOb;

    //比较耗性能 从上到下依次get name
    public void ShowDialogObName()
    {
        string name = string.Empty;

        if (MenuM.CurrMenu.AsMapping.ContainsKey("forbid_style"))
        {
            gameObject.SetActive(false);
            return;
        }

        if (MenuM.CurrMenu.AsMapping.ContainsKey("name"))
        {
            name = MenuM.CurrMenu.AsMapping["name"].AsString;
        }
        else
        {
            string targetAdress = string.Empty;
            if(MenuM.CurrMenu.AsMapping.ContainsKey("target_address"))
            {
                targetAdress = MenuM.CurrMenu.AsMapping["target_address"].AsString;
            }
            else if (MenuM.CurrMenu.AsMapping.ContainsKey("who"))
            {
                targetAdress = MenuM.CurrMenu.AsMapping["who"].AsString;
            }
            else
            {
                gameObject.SetActive(false);
                return;
            }
            
            // A target that does not resolve to a Char leaves the name empty, which hides the
            // label below.
            Char targetOb = DomainAddress.FindObjectByDomainAddress(targetAdress) as Char;
            if (targetOb != null)
            {
                name = targetOb.Query<string>("name");
            }
        }

        if (name == string.Empty)
        {
            this.gameObject.SetActive(false);
            return;
        }
        // [d9d9d9] is an NGUI colour tag that tints the name grey.
        stOb.text = "[d9d9d9]" + name;
        if (!this.gameObject.activeInHierarchy)
        {
            this.gameObject.SetActive(true);
        }

    }

}
