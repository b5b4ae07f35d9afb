/*
 * Panel of debug buttons for the god-kingdom feature, each sending one server command. Rows are
 * stacked by moving a single button Rect down 50 pixels. A row with a parameter draws its text
 * field to the right of the button, offset 10 pixels down so the 20-pixel field sits centred on
 * the 40-pixel button. The rank is sent as text, while the skill id and rule type are parsed to
 * integers when clicked.
 */
using System;

using Logic;

using UnityEngine;

/// <summary>
/// 神国功能
/// </summary>
public class GDGodKingdom : MonoBehaviour
{
    float windowW;
    float windowH;

	/// <summary>
	/// Rank starts empty and is sent as typed, so an empty string can be sent if nothing was
	/// entered.
	/// </summary>
	string GodRank = string.Empty;
	string GodSkillid = string.Empty;
	string RuleType = "1";

    void OnGUI()
    {
        windowW = Screen.width - 60;
        windowH = Screen.height - 60;
        GUI.Window(3, new Rect((Screen.width - windowW) / 2, (Screen.height - windowH) / 2,
               windowW, windowH), DrawWindow, "神国功能");
    }

    void DrawWindow(int id)
    {
        if (GUI.Button(new Rect(windowW - 80, 10, 60, 40), "关闭"))
        {
            Destroy(this);
            return;
        }

        Rect posRect = new Rect(10, 20, 100, 40);

        // The text field is drawn before its button, using the button row's y, so both share one
        // row.
        GodRank = GUI.TextField(new Rect(120, posRect.y + 10, 120, 20), GodRank);
        if(GUI.Button(posRect, "设置魔神头衔")){
            Communicate.Send2GS("CMD_CHOICE_GOD_RANK", Operation.PackArgs("god_rank",GodRank));
        }
        posRect.y += 50;

        if(GUI.Button(posRect, "点燃神火")){
            // Parameterless commands still pass an empty PackArgs result to Send2GS.
            Communicate.Send2GS("CMD_LIGHT_USER_GOD_FIRE", Operation.PackArgs());
        }
        posRect.y += 50;

        if(GUI.Button(posRect, "开启神战")){
            Communicate.Send2GS("CMD_START_GOD_COMBAT", Operation.PackArgs());
        }
        posRect.y += 50;

        GodSkillid = GUI.TextField(new Rect(120, posRect.y + 10, 120, 20), GodSkillid);
        if(GUI.Button(posRect, "设置神技技能id")){
            // Convert.ToInt32 runs only on click, so the field may hold any text until then.
            Communicate.Send2GS("CMD_SET_GOD_SKILL_ID", Operation.PackArgs("skill_id",Convert.ToInt32(GodSkillid)));
        }
        posRect.y += 50;

        RuleType = GUI.TextField(new Rect(120, posRect.y + 10, 120, 20), RuleType);
        if(GUI.Button(posRect, "升级神技法则")){
            // RuleType defaults to "1", so clicking without editing sends rule_type 1.
            Communicate.Send2GS("CMD_UPGRADE_GOD_SKILL_RULE", Operation.PackArgs("rule_type",Convert.ToInt32(RuleType)));
        }
        posRect.y += 50;

        if(GUI.Button(posRect, "开启神恩赐福")){
            Communicate.Send2GS("CMD_START_GOD_GRACE", Operation.PackArgs());
        }
        posRect.y += 50;

        // The final y increment leaves the Rect positioned for any row appended below.
        if(GUI.Button(posRect, "获取神国记录")){
            Communicate.Send2GS("CMD_GET_GOD_KINGDOM_LOG", Operation.PackArgs());
        }
        posRect.y += 50;
    }
}
