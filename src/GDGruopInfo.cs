/*
 * Sets alliance properties through one server command, CMD_DEBUG_SET_GROUP_INFO, whose "field"
 * argument names the property and whose "value" carries the new value. Each row has a label, a
 * text field and a button, all held in three Rects. The three Rects are moved down 50 pixels
 * together after every row. Level, money and exp are parsed to integers on click, while the
 * replacer RID is sent as raw text.
 */
using System;

using Logic;

using UnityEngine;

/// <summary>
/// 联盟信息
/// </summary>
public class GDGruopInfo : MonoBehaviour
{
    float windowW;
    float windowH;
    string GroupLevel = "1";
    string GroupMoney = "0";
    string GroupExp = "0";
    /// <summary>
    /// Holds a role id typed by hand, sent unchanged; starts empty.
    /// </summary>
    string GroupReplaecerRid = string.Empty;

    void OnGUI()
    {
        windowW = Screen.width - 60;
        windowH = Screen.height - 60;
        GUI.Window(3, new Rect((Screen.width - windowW) / 2, (Screen.height - windowH) / 2,
               windowW, windowH), DrawWindow, "联盟功能");
    }

    void DrawWindow(int id)
    {
        if (GUI.Button(new Rect(windowW - 80, 10, 60, 40), "关闭"))
        {
            Destroy(this);
            return;
        }

        // The button is 40 high at y 40 and the text field is 20 high at y 50, so the field sits
        // vertically centred beside the button.
        Rect posRect = new Rect(190, 40, 100, 40);
        Rect lbRect = new Rect(10, 40, 60, 40);
        Rect tfRect = new Rect(80, 50, 100, 20);

        GUI.Label(new Rect(10, 20, 120, 20), "设置联盟属性：");

        GUI.Label(lbRect, "等级：");
        GroupLevel = GUI.TextField(tfRect, GroupLevel);
        if (GUI.Button(posRect, "设置等级"))
        {
            Communicate.Send2GS("CMD_DEBUG_SET_GROUP_INFO", Operation.PackArgs("field","level","value",Convert.ToInt32(GroupLevel)));
        }
        // All three Rects must move by the same step, or the label, field and button of a row
        // drift apart.
        posRect.y += 50; lbRect.y += 50;tfRect.y += 50;

        GUI.Label(lbRect, "金钱：");
        GroupMoney = GUI.TextField(tfRect, GroupMoney);
        if (GUI.Button(posRect, "设置金钱"))
        {
            // Money is parsed as Int32, so values above 2147483647 cannot be entered here.
            Communicate.Send2GS("CMD_DEBUG_SET_GROUP_INFO", Operation.PackArgs("field","money","value",Convert.ToInt32(GroupMoney)));
        }
        posRect.y += 50; lbRect.y += 50;tfRect.y += 50;

        GUI.Label(lbRect, "经验：");
        GroupExp = GUI.TextField(tfRect, GroupExp);
        if (GUI.Button(posRect, "设置经验"))
        {
            Communicate.Send2GS("CMD_DEBUG_SET_GROUP_INFO", Operation.PackArgs("field","exp","value",Convert.ToInt32(GroupExp)));
        }
        posRect.y += 50; lbRect.y += 50;tfRect.y += 50;


        GUI.Label(lbRect, "替代者：");
        GroupReplaecerRid = GUI.TextField(tfRect, GroupReplaecerRid);
        if (GUI.Button(posRect, "设置替代者"))
        {
            // Unlike the other rows, the value is not parsed, so the server receives a string for
            // replacer_rid.
            Communicate.Send2GS("CMD_DEBUG_SET_GROUP_INFO", Operation.PackArgs("field","replacer_rid","value",GroupReplaecerRid));
        }
        posRect.y += 50; lbRect.y += 50;tfRect.y += 50;
    }
}
