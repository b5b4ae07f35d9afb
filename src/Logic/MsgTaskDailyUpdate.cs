/*
 * Answers to msg_loop_task_detail_info and ignores the payload it gets.
 */
namespace Logic
{
    using Meldevio;
    using Logic.LPC;

    public class MsgTaskDailyUpdate : MsgHandler
    {
        public string GetName()
        {
            return "msg_loop_task_detail_info";
        }

        public void Go(LPCValue para)
        {
        }
    }
}
