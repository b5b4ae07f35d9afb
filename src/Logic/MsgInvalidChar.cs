/*
 * Handles msg_invalid_char by only printing a fixed invalid-character-name log line; nothing else
 * reacts.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgInvalidChar : MsgHandler
    {
        public string GetName()
        {
            return "msg_invalid_char";
        }

        public void Go(LPCValue para)
        {
            App.log.Print("角色名无效", new object[0]);
        }
    }
}
