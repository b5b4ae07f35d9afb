/*
 * Logs the succ and msg entries of a relay result and changes no state.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgRelayToServer : MsgHandler
    {
        public string GetName()
        {
            return "msg_relay_to_server";
        }

        public void Go(LPCValue para)
        {
            App.log.Print("转接：{0} 提示：{1}", new object[] { para.AsMapping["succ"], para.AsMapping["msg"] });
        }
    }
}
