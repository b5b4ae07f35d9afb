/*
 * Handles msg_gamble_operate_result by only logging the payload; no game state is changed here.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgGambleOperationResult : MsgHandler
    {
        public string GetName()
        {
            return "msg_gamble_operate_result";
        }

        public void Go(LPCValue para)
        {
            App.log.Print("{0}", new object[] { para });
        }
    }
}
