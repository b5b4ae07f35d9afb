/*
 * Debug window for starting and ending a server-wide bonus multiplier. OnGUI draws a
 * near-fullscreen IMGUI window on every GUI event, and DrawWindow edits the string fields and
 * sends them to the game server when a button is pressed. The fields keep their values between
 * frames, so typed text survives until the component is destroyed.
 */
using UnityEngine;
using Logic;

public class GDMultiBonus : MonoBehaviour
{
    private float windowW;
    private float windowH;

    /// <summary>
    /// Times are sent to the server as typed, with no parsing or format check here.
    /// </summary>
    private string StartTime="20131201000000";
    private string EndTime="20131201120000";
    private string Rate="100";
    private string Reason=string.Empty;
    private string Type=string.Empty;

    private void OnGUI()
    {
        // Recomputed on every call, so the window follows screen resizes with a 30-pixel margin
        // per side; for example, 1280x720 gives a 1220x660 window at (30,30).
        windowW = UnityEngine.Screen.width - 60;
        windowH = UnityEngine.Screen.height - 60;
        GUI.Window(
            3,
            new Rect((Screen.width - windowW) / 2, (Screen.height - windowH) / 2, windowW, windowH),
            DrawWindow,
            "全服多倍功能"
            );
    }

    private void DrawWindow(int id)
    {
        if (GUI.Button(new Rect(windowW - 80, 10, 60, 40), "关闭"))
        {
            // Destroys only this component, not its GameObject, and that stops further OnGUI
            // drawing.
            GameObject.Destroy(this);
            return;
        }
        GUI.Label(new UnityEngine.Rect(10, 20, 60, 20),"开始时间：");
        StartTime=GUI.TextField(new UnityEngine.Rect(90, 20, 120, 20),StartTime);

        GUI.Label(new UnityEngine.Rect(10, 40, 60, 20),"结束时间：");
        EndTime=GUI.TextField(new UnityEngine.Rect(90, 40, 120, 20),EndTime);

        GUI.Label(new UnityEngine.Rect(10, 60, 60, 20),"倍数：");
        Rate=GUI.TextField(new UnityEngine.Rect(90, 60, 120, 20),Rate);

        GUI.Label(new UnityEngine.Rect(10, 80, 60, 20),"原因：");
        Reason=GUI.TextField(new UnityEngine.Rect(90, 80, 120, 20),Reason);

        GUI.Label(new UnityEngine.Rect(10, 100, 60, 20),"类型：");
        Type=GUI.TextField(new UnityEngine.Rect(90, 100, 120, 20),Type);

        Rect rect = new Rect(10, 120, 100, 40);
        if (GUI.Button(rect, "开启全服多倍"))
        {
            // Rate goes through Convert.ToInt32, which throws on non-numeric text before Send2GS
            // runs, so that click sends nothing.
            Communicate.Send2GS("CMD_ADMIN_BEGIN_GLOBAL_MULTI_BONUS", Operation.PackArgs(
                "begin_time",StartTime,
                "end_time",EndTime,
                "rate",System.Convert.ToInt32(Rate),
                "reason",Reason,
                "type",Type
                ));
        }

        // Edits the same Type field as the row above, so both text boxes always show one value.
        GUI.Label(new UnityEngine.Rect(10, 170, 60, 20),"类型：");
        Type=GUI.TextField(new UnityEngine.Rect(90, 170, 120, 20),Type);
        // Moves the second button from y=120 to y=200, below this second type row.
        rect.y += 80;
        if (GUI.Button(rect, "关闭全服双倍"))
        {
            Communicate.Send2GS("CMD_ADMIN_END_GLOBAL_MULTI_BONUS", Operation.PackArgs(
                "type",Type
                ));
        }

    }
}
