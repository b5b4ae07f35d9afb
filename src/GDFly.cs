/*
 * Teleports the player through two server commands. CMD_ADMIN_TRANSFER moves the player within the
 * current room to a position typed as a text string such as "1-1-0", using the player's domain
 * address as source. CMD_ADMIN_FLY_TO enters the room whose number is typed, with an empty
 * position and direction 0.
 */
using System;

using Logic;

using UnityEngine;

/// <summary>
/// 快速传送
/// </summary>
public class GDFly : MonoBehaviour
{
    float windowW;
    float windowH;
	/// <summary>
	/// Kept as text and sent unparsed; its default uses a dash-separated three-part form.
	/// </summary>
	string targetPos = "1-1-0";
	string targetRno = "980";

    void OnGUI()
    {
        windowW = Screen.width - 60;
        windowH = Screen.height - 60;
        GUI.Window(3, new Rect((Screen.width - windowW) / 2, (Screen.height - windowH) / 2,
               windowW, windowH), DrawWindow, "快速传送");
    }

    void DrawWindow(int id)
    {
        if (GUI.Button(new Rect(windowW - 80, 10, 60, 40), "关闭"))
        {
            Destroy(this);
            return;
        }

        GUI.Label(new Rect(10, 20, 100, 20), "本房间内移动");
        targetPos = GUI.TextField(new Rect(120, 20, 100, 20), targetPos);
        if(GUI.Button(new Rect(230, 20, 60, 20),"确定")){
            // The target room number is read from AroundM's current_room/rno on each click,
            // falling back to 0 if absent.
            Communicate.Send2GS("CMD_ADMIN_TRANSFER", Operation.PackArgs("source", ME.user.domain.GetDomainAddress(),
        			                                                               "target", AroundM.dbase.Query("current_room/rno", 0),
        			                                                               "pos", targetPos,
        			                                                               "direction", 0));
        }

      	GUI.Label(new Rect(10, 70, 100, 20), "进入房间");
		targetRno = GUI.TextField(new Rect(120, 70, 100, 20), targetRno);
        if(GUI.Button(new Rect(230, 70, 60, 20), "确定")){
            // Only this path parses its input; the room field must hold integer text when the
            // button is pressed.
            Communicate.Send2GS("CMD_ADMIN_FLY_TO", Operation.PackArgs("target", Convert.ToInt32(targetRno),
		                                                               "pos", string.Empty,
		                                                               "direction", 0));
        }
    }
}
