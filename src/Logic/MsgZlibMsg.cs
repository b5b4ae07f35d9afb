/*
 * Handler for "msg_zlib_msg"; its Go method ignores the payload.
 */
namespace Logic
{
    public class MsgZlibMsg : MsgHandler
    {
        public string GetName()
        {
            return "msg_zlib_msg";
        }
        public void Go(Logic.LPC.LPCValue para)
        {
        }
    }
}
