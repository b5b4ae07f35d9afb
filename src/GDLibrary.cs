/*
 * Debug panel for the ancient-library feature. It extends a floor by paying with either "gem" or
 * "skill_learn_point", sets the player's skill_learn_point attribute directly, and claims the
 * extension bonus for a floor. One FloorNum string backs both floor fields, so the number typed
 * for extending is also the one used for the bonus. Every numeric field is parsed only when its
 * button is clicked.
 */
using System;

using Logic;

using UnityEngine;

/// <summary>
/// 古代图书馆
/// </summary>
public class GDLibrary : MonoBehaviour
{
    float windowW;
    float windowH;
    /// <summary>
    /// The label says 1 to 5, but the range is not checked here; the server receives whatever
    /// integer is parsed.
    /// </summary>
    string FloorNum = "1";
    string SkillLearnPoint = "100000";

    void OnGUI()
    {
        windowW = Screen.width - 60;
        windowH = Screen.height - 60;
        GUI.Window(3, new Rect((Screen.width - windowW) / 2, (Screen.height - windowH) / 2,
               windowW, windowH), DrawWindow, "古代图书馆");
    }

    void DrawWindow(int id)
    {
        if (GUI.Button(new Rect(windowW - 80, 10, 60, 40), "关闭"))
        {
            Destroy(this);
            return;
        }

        Rect posRect = new Rect(10, 90, 100, 40);
        GUI.Label(new Rect(10, 20, 100, 20), "扩建图书馆");
        GUI.Label(new Rect(10, 60, 100, 20), "层数（1-5）");
        FloorNum = GUI.TextField(new Rect(120, 60, 60, 20), FloorNum);
        if(GUI.Button(posRect, "钻石扩建")){
            Communicate.Send2GS("CMD_EXTEND_LIBRARY", Operation.PackArgs("floor_num",Convert.ToInt32(FloorNum),"type","gem"));
        }
        // Shifting x by 110 puts the second payment button beside the first with a 10-pixel gap.
        posRect.x += 110;
        if(GUI.Button(posRect, "学习精华扩建")){
            Communicate.Send2GS("CMD_EXTEND_LIBRARY", Operation.PackArgs("floor_num",Convert.ToInt32(FloorNum),"type","skill_learn_point"));
        }

        GUI.Label(new Rect(10, 150, 100, 20), "设置学习精华");
        SkillLearnPoint = GUI.TextField(new Rect(10, 180, 60, 20), SkillLearnPoint);
        if(GUI.Button(new Rect(100, 170, 60, 40), "设置")){
            // Targets the player's own domain address, so the attribute change applies to the
            // current user.
            Communicate.Send2GS("CMD_ADMIN_MODIFY_ATTRIB", Operation.PackArgs("target_address", ME.user.domain.GetDomainAddress(),
                                                                               "field", "skill_learn_point",
                                                                               "value", Convert.ToInt32(SkillLearnPoint)));
        }

        GUI.Label(new Rect(10, 220, 100, 20), "层数（1-5）");
        // Second view of FloorNum; editing it also changes the value used by the extend buttons
        // above.
        FloorNum = GUI.TextField(new Rect(10, 250, 60, 20), FloorNum);
        if(GUI.Button(new Rect(10, 280, 120, 40), "领取扩建奖励")){
            // The floor number is sent under the name "index" for this command.
            Communicate.Send2GS("CMD_GET_EXTEND_LIBRARY_BONUS", Operation.PackArgs("index",Convert.ToInt32(FloorNum)));
        }
    }
}
