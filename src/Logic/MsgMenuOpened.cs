using UnityEngine;

using Logic.LPC;

namespace Logic
{
    public class MsgMenuOpened : MsgHandler
    {
        public string GetName()
        {
            return "msg_menu_opened";
        }

        public void Go(LPCValue para)
        {
            ME.dbase.Set("current_menu", para);

            LPCValue menuStack = LPCValueFactory.CreateArray();
            menuStack.AsArray.Add(para);
            ME.dbase.Set("current_menu_list", menuStack);

            // Parse runs after them because it reads the two entries just set; ShowMenu shows what it parsed.
            MenuM.Parse();
            MenuFactory.ShowMenu();
        }
    }
}
