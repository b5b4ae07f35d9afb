/*
 * Floating GM panel shown only to logged-in users with privilege 100 or more. A draggable button
 * opens a window for muting a named player for a typed time, and names can be picked from recent
 * chat. OnGUI draws either the button or the window and copies its rect onto the object's
 * BoxCollider. Login and disconnect events, hooked in Awake, set the enableGM flag that gates all
 * drawing.
 */
using UnityEngine;
using System.Collections.Generic;
using Logic;
using Logic.LPC;


public class GM : MonoBehaviour
{
    public bool enableGM = false;

    bool showGMWindow = false;
    Rect windowRect;
    Rect btnRect;
    float windowW = 400.0f;
    float windowH = 300.0f;
    int selGridInt = -1;
    bool refreshGrid = true;
    string[] selStrings=new string[]{};
    string userName=string.Empty;
    /// <summary>
    /// Mute duration as typed; it is parsed with int.TryParse only when the mute button is clicked.
    /// </summary>
    string forbitTime="10000";

	void Awake ()
    {
        // Centers the 400x300 window; on a 1280x720 screen it starts at (440,210).
        windowRect = new Rect((Screen.width - windowW) / 2, (Screen.height - windowH) / 2, windowW, windowH);
        btnRect = new Rect(Screen.width / 2 - 50, Screen.height - 50, 100, 50);
        ME.eventLoginOK += delegate()
        {
            if (ME.privilege >= 100)
                enableGM = true;
            else
                enableGM = false;
            // The login result also switches the collider, so the collider's enabled state follows
            // GM rights at login.
            gameObject.GetComponent<Collider>().enabled = enableGM;
        };
        MsgM.eventDisconnect += delegate()
        {
            enableGM = false;
        };
	}

    void OnGUI()
    {
        if (!enableGM)
            return;
        GUI.backgroundColor = Color.black;
        if (showGMWindow == false)
        {
            // GUI.Window returns the rect after any drag, and storing it back keeps the moved
            // position for the next frame.
            btnRect = GUI.Window(0, btnRect, DrawButton, string.Empty);
            SetColliderRect(btnRect);
        }
        else
        {
            windowRect = GUI.Window(1, windowRect, DrawWindow, "GM");
            SetColliderRect(windowRect);
        }
    }

    void DrawButton(int id)
    {
        if (GUI.Button(new Rect(10, 18, 80, 30), "GM功能"))
        {
            showGMWindow = true;
        }
        GUI.DragWindow();
    }

    void DrawWindow(int id)
    {
        if (GUI.Button(new Rect(windowW - 70, 20, 60, 30), "关闭"))
            showGMWindow = false;

        if (GUI.Button(new Rect(windowW - 70, 60, 60, 30), "禁言"))
        {
            int n=0;
            // If parsing fails, n stays 0, so the mute is skipped, just as it is for an empty
            // name.
            int.TryParse(forbitTime, out n);
            if (!string.IsNullOrEmpty(userName) && n > 0)
            {
                Operation.CmdAdminForbidSay.Go(userName, n);
            }
        }
        GUI.Label(new Rect(10, 20, 100, 20), "请输入玩家名字:");
        GUI.Label(new Rect(10, 85, 100, 20), "最近发言的玩家:");
        if (GUI.Button(new Rect(120, 80, 60, 30), "刷新"))
        {
            refreshGrid = true;
        }
        // The name list is rebuilt only on the first draw or after a refresh click, not on every
        // frame.
        if(refreshGrid)
        {
            List<string> users = GetChatUser(10);
            selStrings=users.ToArray();
            refreshGrid = false;
        }
        selGridInt = GUI.SelectionGrid(new Rect(10, 120, 300, 160),
                            selGridInt, selStrings, 2);
        // A pick copies the name into the text field and resets the selection, so the same name
        // can be picked again.
        if (selGridInt >= 0)
        {
            userName = selStrings[selGridInt];
            selGridInt = -1;
        }

        userName = GUI.TextField(new Rect(10, 50, 150, 20), userName);
        GUI.Label(new Rect(170, 50, 80, 20), "禁言时间:");
        forbitTime = GUI.TextField(new Rect(250, 50, 60, 20), forbitTime);
        GUI.DragWindow();
    }

    List<string> GetChatUser(int max)
    {
        List<string> users = new List<string>();
        List<LPCValue> chatList = ChatRoomM.History;
        // Walks the history from its end, keeping type-3 entries whose sender names are non-empty
        // and not yet listed, and stops once max names are collected.
        for (int i = chatList.Count - 1; i >= 0; i--)
        {
            LPCValue msg = chatList[i];
            if (msg.AsMapping["type"].AsInt != 3)
                continue;
            string name = msg.AsMapping["sender_name"].AsString;
            if (string.IsNullOrEmpty(name))
                continue;
            if (users.Contains(name))
                continue;

            
            users.Add(name);

            if (users.Count >= max)
                break;
        }
        return users;
    }

    void SetColliderRect(Rect rect)
    {
        BoxCollider collider = gameObject.GetComponent<BoxCollider>();
        if (collider == null)
            return;
        // Converts IMGUI coordinates (top-left origin, y down) to offsets from the screen center
        // with y up; for example, a 100x50 rect at (590,670) on a 1280x720 screen gives a center
        // of (0,-335).
        collider.center = new Vector3(rect.center.x - Screen.width / 2, Screen.height / 2 - rect.center.y, 0);
        collider.size = new Vector3(rect.width, rect.height, 1);
    }


}
