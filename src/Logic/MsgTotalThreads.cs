/*
 * Prints the total_threads count from the payload to the log and changes no state.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgTotalThreads : MsgHandler
    {
        public string GetName()
        {
            return "msg_total_threads";
        }

        public void Go(LPCValue para)
        {
            App.log.Print("当前服务分线总数为：{0}", new object[] { para.AsMapping["total_threads"] });
        }
    }
}
