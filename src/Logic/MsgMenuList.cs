/*
 * Registers a handler for msg_menu_list whose Go ignores the payload.
 */
using Logic.LPC;

namespace Logic
{
    public class MsgMenuList : MsgHandler
    {
        public string GetName()
        {
            return "msg_menu_list";
        }

        public void Go(LPCValue para)
        {
        }
    }
}
