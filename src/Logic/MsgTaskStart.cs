/*
 * Writes the payload to the Unity log with Debug.Log and does nothing else.
 */
namespace Logic
{
    using Meldevio;
    using Logic.LPC;
    using UnityEngine;

    public class MsgTaskStart : MsgHandler
    {
        public string GetName()
        {
            return "msg_loop_task_start_session";
        }

        public void Go(LPCValue para)
        {
            Debug.Log(para);
        }
    }
}
