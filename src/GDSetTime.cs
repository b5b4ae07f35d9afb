/*
 * Debug window that either sends a server time override taken from a text field or sends a request
 * to reset the server time. It uses the same near-fullscreen layout and the same component-only
 * close as the other GD windows.
 */
using UnityEngine;
using Logic;

public class GDSetTime : MonoBehaviour
{

    private float windowW;
    private float windowH;

    private string SetTime=string.Empty;

    private void OnGUI()
    {
        windowW = UnityEngine.Screen.width - 60;
        windowH = UnityEngine.Screen.height - 60;
        GUI.Window(
            3,
            new Rect((Screen.width - windowW) / 2, (Screen.height - windowH) / 2, windowW, windowH),
            DrawWindow,
            "设置系统时间"
            );
    }

    private void DrawWindow(int id)
    {
        if (GUI.Button(new Rect(windowW - 80, 10, 60, 40), "关闭"))
        {
            GameObject.Destroy(this);
            return;
        }

        Rect rect = new Rect(10, 20, 100, 40);
        // The text is sent exactly as typed, with no format check, and an empty string is sent if
        // nothing was entered.
        SetTime=GUI.TextField(new UnityEngine.Rect(120, 30, 120, 20),SetTime);
        if (GUI.Button(rect, "设置系统时间"))
        {
            Communicate.Send2GS("CMD_DEBUG_SET_SERVER_TIME", Operation.PackArgs(
                "target_time",SetTime
                ));
        }

        rect.y += 50;
        if (GUI.Button(rect, "重置系统时间"))
        {
            Communicate.Send2GS("CMD_DEBUG_RESET_SERVER_TIME", Operation.PackArgs(
                ));
        }
    }

}
