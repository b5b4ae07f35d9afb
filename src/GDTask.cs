/*
 * Debug window for setting daily task status on the server. It sets either one typed task id or a
 * run of ids sized by the player's daily_task/ac array.
 */
using UnityEngine;
using Logic;

public class GDTask : MonoBehaviour
{

    private float windowW;
    private float windowH;

    private string TaskId="1";
    private string TaskStatus="1";

    private void OnGUI()
    {
        windowW = UnityEngine.Screen.width - 60;
        windowH = UnityEngine.Screen.height - 60;
        GUI.Window(
            3,
            new Rect((Screen.width - windowW) / 2, (Screen.height - windowH) / 2, windowW, windowH),
            DrawWindow,
            "任务设置"
            );
    }

    private void DrawWindow(int id)
    {
        if (GUI.Button(new Rect(windowW - 80, 10, 60, 40), "关闭"))
        {
            GameObject.Destroy(this);
            return;
        }

        // One shared button rect: the first button sits at y=90, and the rect is moved to y=170
        // for the bulk button.
        Rect rect = new Rect(10, 90, 100, 40);

        GUI.Label(new UnityEngine.Rect(10, 20, 70, 20),"设置日常任务：");

        GUI.Label(new UnityEngine.Rect(10, 40, 70, 20),"任务id：");
        TaskId=GUI.TextField(new UnityEngine.Rect(80, 40, 30, 20),TaskId);

        GUI.Label(new UnityEngine.Rect(10, 60, 70, 20),"任务状态：");
        TaskStatus=GUI.TextField(new UnityEngine.Rect(80, 60, 30, 20),TaskStatus);

        if (GUI.Button(rect, "设置日常任务"))
        {
            // Both values pass through Convert.ToInt32, which throws on non-numeric text, so that
            // click sends nothing.
            Communicate.Send2GS("CMD_DEBUG_SET_DAILY_TASK", Operation.PackArgs(
                "task_id",System.Convert.ToInt32(TaskId),
                "task_status",System.Convert.ToInt32(TaskStatus)
                ));
        }

        rect.y += 80;
        
        // A second text box bound to the same TaskStatus field, so an edit in either row changes
        // the status used by both buttons.
        GUI.Label(new UnityEngine.Rect(10, 140, 70, 20),"任务状态：");
        TaskStatus=GUI.TextField(new UnityEngine.Rect(80, 140, 30, 20),TaskStatus);

        if (GUI.Button(rect, "全部设置"))
        {
            
            
            Logic.LPC.LPCValue lpc = ME.user.Query("daily_task/ac");
            // Sends one command per id, from 0 through the array's Count inclusive, and every
            // command carries the same parsed status.
            for (int i=0;i<=lpc.AsArray.Count;i++){
                Communicate.Send2GS("CMD_DEBUG_SET_DAILY_TASK", Operation.PackArgs(
                "task_id",i,
                "task_status",System.Convert.ToInt32(TaskStatus)
                ));
            }

        }

    }

}
