/*
 * Chooses the UI font from App.dynamicFont by loading the matching font prefab from Resources into
 * App.uiFont. It then walks every GameObject returned by FindObjectsOfType and reassigns that font
 * on their UILabels. Because FindObjectsOfType returns only active loaded objects, inactive labels
 * keep their old font.
 */
using UnityEngine;

public class FontSwitchCtr : MonoBehaviour {

    public static void SwitchFont()
    {
        if (App.dynamicFont)
        {
            // The loaded asset is cast with "as GameObject", and the UIFont component is read from
            // that prefab.
            App.uiFont = (Resources.Load("font/font_dynamic") as GameObject).GetComponent<UIFont>();
        }
        else
        {
            App.uiFont = (Resources.Load("font/font_yahei") as GameObject).GetComponent<UIFont>();
        }

        // Labels already on screen are updated right away; labels created later are not touched by
        // this call.
        RefreshFont();
    }

    public static void RefreshFont()
    {
        UnityEngine.Object[] allGameObject = FindObjectsOfType(typeof (GameObject));
        for (int i = 0; i < allGameObject.Length; i++)
        {
            var go = allGameObject[i] as GameObject;

            if (go == null)
                continue;

            UILabel label = go.GetComponent<UILabel>();
            if (label == null)
                continue;

            // Only labels with no font or one of the switchable fonts are changed; other fonts
            // are kept.
            if (label.font == null)
                label.font = App.uiFont;
            else if (label.font.name.Equals("youyuan18") || label.font.name.Equals("font_dynamic") || label.font.name.Equals("font_yahei"))
                label.font = App.uiFont;
        }
    }
}
