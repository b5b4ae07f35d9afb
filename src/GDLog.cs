/*
 * Shows the debug log held by App.log in a read-only text area, newest line first. The text is
 * rebuilt from LogImpl.debugLogList on every GUI event. For example, the list [a, b, c] becomes
 * "c\nb\na\n".
 */
using System.Collections.Generic;

using Logic;
using Logic.LPC;

using UnityEngine;
public class GDLog : MonoBehaviour
{
    float windowW;
    float windowH;

    void OnGUI()
    {
        windowW = Screen.width - 60;
        windowH = Screen.height - 60;
        GUI.Window(4, new Rect((Screen.width - windowW) / 2, (Screen.height - windowH) / 2,
               windowW, windowH), DrawWindow, "日志信息");
    }

    void DrawWindow(int id)
    {
        if (GUI.Button(new Rect(windowW - 80, 10, 60, 20), "关闭"))
        {
            Destroy(this);
            return;
        }
        // Assumes App.log is a LogImpl; the cast yields null for any other implementation.
        List<string> hisInfos = (App.log as LogImpl).debugLogList;
        string result = string.Empty;
        for (int i = hisInfos.Count - 1; i >= 0; i--)
        {
            result += hisInfos[i] + "\n";
        }
        // The TextArea return value is ignored, so any typed edits are lost on the next redraw.
        GUI.TextArea(new Rect(10, 20, windowW - 20, windowH - 30), result);
    }
}
