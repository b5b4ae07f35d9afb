/*
 * Panel of instance (dungeon) debug commands stacked 50 pixels apart. It covers entering and
 * clearing an instance, toggling the disable_combat environment flag, opening all instances,
 * entering a room, firing an instance event and jumping to a leader room. Instance name and room
 * number are each bound to two text fields, one in a single-purpose row and one in the event row,
 * so edits in either place show in both.
 */
using System;

using Logic;

using UnityEngine;

/// <summary>
/// 副本相关功能
/// </summary>
public class GDInstance : MonoBehaviour
{
    float windowW;
    float windowH;
    string instanceName = string.Empty;
    /// <summary>
    /// Parsed with Convert.ToInt32 only when a room or event button is clicked; defaults to "0".
    /// </summary>
    string instanceRno = "0";
    string instanceEvent = string.Empty;

    void OnGUI()
    {
        windowW = Screen.width - 60;
        windowH = Screen.height - 60;
        GUI.Window(3, new Rect((Screen.width - windowW) / 2, (Screen.height - windowH) / 2,
               windowW, windowH), DrawWindow, "副本功能");
    }

    void DrawWindow(int id)
    {
        if (GUI.Button(new Rect(windowW - 80, 10, 60, 40), "关闭"))
        {
            Destroy(this);
            return;
        }

        Rect posRect = new Rect(10, 20, 80, 40);

        instanceName = GUI.TextField(new Rect(100, posRect.y + 10, 120, 20), instanceName);
        if(GUI.Button(posRect, "进入副本")){
            Communicate.Send2GS("CMD_DEBUG_ENTER_INSTANCE", Operation.PackArgs("instance_name", instanceName));
        }
        posRect.y += 50;

        if(GUI.Button(posRect, "通关副本")){
            Communicate.Send2GS("CMD_DEBUG_END_INSTANCE", Operation.PackArgs());
        }
        posRect.y += 50;

        if(GUI.Button(posRect, "禁止战斗")){
            // Environment values are sent as strings, "1" to disable combat and "0" to allow it
            // again.
            Communicate.Send2GS("CMD_ADMIN_MODIFY_ENV", Operation.PackArgs("env_var","disable_combat","env_value","1"));
        }
        posRect.y += 50;

        if(GUI.Button(posRect, "允许战斗")){
            Communicate.Send2GS("CMD_ADMIN_MODIFY_ENV", Operation.PackArgs("env_var","disable_combat","env_value","0"));
        }
        posRect.y += 50;

        if(GUI.Button(posRect, "副本全开")){
            // open_all is sent with an empty string as its value.
            Communicate.Send2GS("CMD_ADMIN_MODIFY_ENV", Operation.PackArgs("env_var","open_all","env_value",string.Empty));
        }
        posRect.y += 50;

        instanceRno = GUI.TextField(new Rect(100, posRect.y + 10, 120, 20), instanceRno);
        if(GUI.Button(posRect, "进入房间")){
            Communicate.Send2GS("CMD_DEBUG_ENTER_INSTANCE_ROOM", Operation.PackArgs("rno",Convert.ToInt32(instanceRno)));
        }
        posRect.y += 50;

        GUI.Label(new Rect(100, posRect.y + 10, 40, 20), "副本:");
        // The same instanceName shown in the first row; the event row reuses it instead of keeping
        // its own copy.
        instanceName = GUI.TextField(new Rect(140, posRect.y + 10, 120, 20), instanceName);
        GUI.Label(new Rect(270, posRect.y + 10, 40, 20), "房间:");
        instanceRno = GUI.TextField(new Rect(310, posRect.y + 10, 120, 20), instanceRno);
        GUI.Label(new Rect(440, posRect.y + 10, 40, 20), "事件:");
        instanceEvent = GUI.TextField(new Rect(480, posRect.y + 10, 120, 20), instanceEvent);
        // Sends the instance name, room number and event name together. The room field must hold
        // integer text when clicked, while the event name is passed through as typed.
        if(GUI.Button(posRect, "触发事件")){
            Communicate.Send2GS("CMD_DEBUG_ASSIGN_INSTANCE_EVENT", Operation.PackArgs("instance_name", instanceName,"rno", Convert.ToInt32(instanceRno),"event", instanceEvent));
        }
        posRect.y += 50;

        if(GUI.Button(posRect, "进入明怪房间")){
            // The two leader jumps differ only by is_boss, 0 for the visible-monster room and 1
            // for the boss room.
            Communicate.Send2GS("CMD_DEBUG_FLY_TO_INSTANCE_LEADER", Operation.PackArgs("is_boss",0));
        }
        posRect.y += 50;

        if(GUI.Button(posRect, "进入BOSS房间")){
            Communicate.Send2GS("CMD_DEBUG_FLY_TO_INSTANCE_LEADER", Operation.PackArgs("is_boss",1));
        }
        posRect.y += 50;
    }
}
