using Logic.LPC;

namespace Logic
{
    /// <summary>
    /// The server menu on show. MsgMenuOpened / MsgRequestSureMenuOpened store the server's menu in
    /// ME.dbase "current_menu"; Parse copies its fields into "current_menu/parsed", the CurrMenu
    /// that MenuFactory and the dialogs read (MenuFactory's own dialogs write it directly).
    /// </summary>
    public class MenuM
    {
        public delegate void MenuClosed();

        public static event MenuClosed MenuClosedHandler;

        public static LPCValue CurrMenu
        {
            get
            {
                return ME.dbase.Query("current_menu/parsed");
            }
        }

        public static void Parse()
        {
            LPCValue menu = ME.dbase.Query("current_menu");
            if (menu == null || !menu.IsMapping)
                return;
            LPCValue parsed = LPCValueFactory.CreateMapping();
            foreach (object key in menu.AsMapping.Keys)
            {
                string k = key as string;
                if (k == null || k == "parsed")
                    continue;
                parsed.AsMapping.Add(k, menu.AsMapping[k]);
            }
            ME.dbase.Set("current_menu/parsed", parsed);
        }

        public static void SelectMenuItem(LPCValue item)
        {
            Operation.CmdSelectMenuItem.Go(item);
        }

        public static void CloseMenu()
        {
            ME.dbase.Delete("current_menu");
            if (MenuClosedHandler != null)
                MenuClosedHandler();
        }
    }
}
