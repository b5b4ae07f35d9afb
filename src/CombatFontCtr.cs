using UnityEngine;
using Logic;

/// <summary>
/// Combat words (such as "abort") shown for a moment over a fighter: the word's texture,
/// Textures/CombatFont/&lt;name&gt;, is put on a label object under the fighter's controller and
/// removed after showTime seconds.
/// </summary>
public class CombatFontCtr : MonoBehaviour
{
    public const float showTime = 1f;

    public static void Show(string fontName, string rid)
    {
        Char fighter = CombatM.GetFighter(rid) as Char;
        if (fighter == null)
        {
            return;
        }
        FighterController ctr = FighterController.FindController(fighter);
        if (ctr == null)
        {
            return;
        }
        GameObject ob = new GameObject("CombatFont_" + fontName);
        ob.transform.parent = ctr.transform;
        ob.transform.localPosition = Vector3.zero;
        UITexture word = ob.AddComponent<UITexture>();
        ob.AddComponent<CombatFontCtr>();
        ResourceCtr.DownLoad("Textures/CombatFont/" + fontName, delegate(Object texture)
        {
            if (word != null)
            {
                word.mainTexture = texture as Texture;
            }
        }, ResourceCtr.PRIORITY.NORMAL);
        Destroy(ob, showTime);
    }
}
