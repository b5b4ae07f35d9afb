/*
 * Handles msg_new_task_instance by appending the whole payload to InstanceM.newMapActive.
 */
using Logic.LPC;

namespace Logic
{
    public class MsgNewTaskInstance : MsgHandler
    {
        public string GetName()
        {
            return "msg_new_task_instance";
        }

        public void Go(LPCValue para)
        {
            InstanceM.newMapActive.Add(para);
        }
    }
}
