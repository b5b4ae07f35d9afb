/*
 * Saves the payload as current_menu on ME before MenuM.Parse and MenuFactory.ShowMenu run, in that
 * order.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgRequestSureMenuOpened : MsgHandler
    {
        public string GetName()
        {
            return "msg_request_sure_menu_opened";
        }

        public void Go(LPCValue para)
        {
            ME.dbase.Set("current_menu", para);
            MenuM.Parse();
            MenuFactory.ShowMenu();
        }
    }
}
