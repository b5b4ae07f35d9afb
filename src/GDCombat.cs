/*
 * Draws a combat debug panel. One button toggles invincibility by running a script that applies or
 * clears status 72 on the player's RID. Three buttons force a combat result by sending a different
 * code to the server. "测试战斗" replaces this panel with the GDCombatInfo editor on the same
 * GameObject. Buttons are stacked by moving one Rect down 50 pixels per row.
 */
using Logic;

using UnityEngine;

/// <summary>
/// 战斗相关设置
/// </summary>
public class GDCombat : MonoBehaviour
{
    float windowW;
    float windowH;

    void OnGUI()
    {
        windowW = Screen.width - 60;
        windowH = Screen.height - 60;
        GUI.Window(3, new Rect((Screen.width - windowW) / 2, (Screen.height - windowH) / 2,
               windowW, windowH), DrawWindow, "战斗设置");
    }

    void DrawWindow(int id)
    {
        if (GUI.Button(new Rect(windowW - 80, 10, 60, 40), "关闭"))
        {
           Destroy(this);
            return;
        }

        Rect rect = new Rect(10, 20, 80, 40);

        // The status is read again on every GUI event, so the button label flips as soon as the
        // server-side status change reaches the client.
        if (!ME.user.status.CheckStatus(72))
        {
            if (GUI.Button(rect, "设置无敌"))
            {
                Operation.DebugExecuteScript.Go(string.Format("RID(\"{0}\")->apply_status(72)", ME.GetRid()));
            }
        }
        else
        {
            if (GUI.Button(rect, "取消无敌"))
            {
                Operation.DebugExecuteScript.Go(string.Format("RID(\"{0}\")->clear_status(72)", ME.GetRid()));
            }
        }

        rect.y += 50;

        // Attaches GDCombatInfo only if one isn't already there, so repeated clicks never stack
        // editors. The panel then destroys itself and returns, so only one window stays open.
        if (GUI.Button(rect, "测试战斗"))
        {
            if (GetComponent<GDCombatInfo>() == null)
            {
                gameObject.AddComponent<GDCombatInfo>();
            }
            Destroy(this);
            return;
        }

        rect.y += 50;

        // The three result buttons differ only in the integer code sent with
        // CMD_DEBUG_SET_COMBAT_RESULT.
        if (GUI.Button(rect, "战斗胜利"))
        {
            Communicate.Send2GS("CMD_DEBUG_SET_COMBAT_RESULT", Operation.PackArgs("result", 28));
        }

        rect.y += 50;

        if (GUI.Button(rect, "战斗失败"))
        {
            Communicate.Send2GS("CMD_DEBUG_SET_COMBAT_RESULT", Operation.PackArgs("result", 19));
        }

        rect.y += 50;

        if (GUI.Button(rect, "战斗平局"))
        {
            Communicate.Send2GS("CMD_DEBUG_SET_COMBAT_RESULT", Operation.PackArgs("result", 37));
        }

        rect.y += 50;

        if (GUI.Button(rect, "战斗血量"))
        {
        }
        rect.y += 50;
    }
}
