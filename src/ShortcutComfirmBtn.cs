/*
 * Confirms the shortcut setup. Pressing adds a highlight material, and clicking sends pending
 * edits through ShortcutPanel.UpdateShortcut and then destroys the parent object.
 */
using UnityEngine;

/// <summary>
/// 快捷面板确认btn
/// </summary>

public class ShortcutComfirmBtn : MonoBehaviour {

    public Material mat; //选择时处理

    void OnPress(bool pressed)
    {
        renderer.materials = pressed ? new Material[] { renderer.material, mat } : new Material[] { renderer.materials[0] };
    }
	
	void OnClick()
    {
        ShortcutPanel.singleton.UpdateShortcut();

        Destroy(transform.parent.gameObject);
    }

}
