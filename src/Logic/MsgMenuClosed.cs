/*
 * Handles msg_menu_closed by logging, removing current_menu from ME.dbase and calling
 * MenuM.CloseMenu.
 */
using Logic.LPC;

namespace Logic
{
    public class MsgMenuClosed : MsgHandler
    {
        public string GetName()
        {
            return "msg_menu_closed";
        }

        public void Go(LPCValue para)
        {
            App.log.Print("对话菜单被关闭了。",new object[0]);
            // The entry is deleted before CloseMenu runs.
            ME.dbase.Delete("current_menu");
            MenuM.CloseMenu();
        }
    }
}
