/*
 * Draws an in-game debug window with two forms that ask the game server to copy gear or items for
 * the player. The first form sends an equipment class_id and colour as integers. The second form
 * sends an item class_id as text with an integer amount. Both forms bind to the same class_id
 * field, so typing in either box changes the other. The "关闭" button removes the component, which
 * closes the window.
 */
using Logic;

using UnityEngine;

/// <summary>
/// 复制装备
/// </summary>
public class GDClone : MonoBehaviour
{
    /// <summary>
    /// Recomputed on every OnGUI call, so the window follows screen resizes and keeps a 30-pixel
    /// margin on each side.
    /// </summary>
    float windowW;
    float windowH;
    string class_id = "0";
    string equip_color = "0";
    string item_num = "1";
    void OnGUI()
    {
        windowW = Screen.width - 60;
        windowH = Screen.height - 60;
        GUI.Window(4, new Rect((Screen.width - windowW) / 2, (Screen.height - windowH) / 2,
               windowW, windowH), DrawWindow, "快速复制");
    }

    /// <summary>
    /// Immediate-mode GUI: each text field returns its current text every call, and each button
    /// returns true only in the event where it was clicked.
    /// </summary>
    void DrawWindow(int id)
    {
        if (GUI.Button(new Rect(windowW - 80, 10, 60, 20), "关闭"))
        {
            Destroy(this);
            // Return at once so no further controls are drawn by a component that has been
            // destroyed.
            return;
        }
        GUI.Label(new Rect(10, 30, 200, 20), "根据装备class_id和颜色复制装备：");
        GUI.Label(new Rect(10, 80, 200, 20), "请输入装备的class_id：");
        class_id = GUI.TextField(new Rect(220, 80, 120, 20), class_id);
        GUI.Label(new Rect(10, 120, 200, 20), "请输入装备的颜色：");
        equip_color = GUI.TextField(new Rect(220, 120, 120, 20), equip_color);
        if (GUI.Button(new Rect(270, 160, 80, 20), "复制"))
        {
            Communicate.Send2GS("CMD_CLONE_IOS_EQUIP", Operation.PackArgs("class_id", System.Convert.ToInt32(class_id), "equip_color", System.Convert.ToInt32(equip_color)));
        }

        GUI.Label(new Rect(10, 200, 200, 20), "根据道具的class_id复制物品：");
        GUI.Label(new Rect(10, 230, 200, 20), "请输入道具的class_id：");
        // Bound to the same class_id string as the equipment row above, so both boxes always show
        // the same value.
        class_id = GUI.TextField(new Rect(220, 230, 120, 20), class_id);
        GUI.Label(new Rect(10, 260, 200, 20), "请输入要复制的数量：");
        item_num = GUI.TextField(new Rect(220, 260, 120, 20), item_num);
        if (GUI.Button(new Rect(270, 290, 80, 20), "复制"))
        {
            // The item command sends class_id as raw text under "class_id_name", while the
            // equipment command above parses it into an integer.
            Communicate.Send2GS("CMD_ADMIN_CLONE", Operation.PackArgs("class_id_name", class_id, "amount", System.Convert.ToInt32(item_num)));
        }
    }
}
