using UnityEngine;

/// <summary>
/// A function button of a moor (wilderness) site in InstancePanel2 (pet, jigsaw, enhance,
/// exchange, extract, fruit, grab, evaluate): SetIcon shows the function's sprite.
/// </summary>
public class WorldMoorFunc : MonoBehaviour
{
    public UISprite icon;

    public void SetIcon(string func)
    {
        if (icon == null)
        {
            GameObject ob = U3DUtil.FindChild(gameObject, "Icon");
            icon = ob == null ? null : ob.GetComponent<UISprite>();
        }
        if (icon != null)
        {
            icon.spriteName = func;
        }
    }
}
