/*
 * Logs a fixed message and ignores its payload.
 */
namespace Logic
{
    public class MsgValidChar : MsgHandler
    {
        public string GetName()
        {
            return "msg_valid_char";
        }
        public void Go(Logic.LPC.LPCValue para)
        {
            App.log.Print("该角色名可以使用。");
        }
    }
}
