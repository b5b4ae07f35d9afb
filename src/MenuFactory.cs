/*
 * Turns menu descriptions into one on-screen dialog at a time, kept in the static dialog field.
 * ShowMenu takes the current menu from MenuM.CurrMenu and closes any open dialog. It then confirms
 * the menu automatically, rejects it, or opens either a talk dialog or a prefab chosen by the
 * "extend" key. The Show*Dialog helpers build such a mapping, store it at "current_menu/parsed" in
 * ME.dbase, call ShowMenu and then wire their callbacks onto the resulting dialog. HideMenu
 * destroys that dialog, and it also runs whenever MenuM reports a menu closed.
 */
using System.IO;
using System;
using UnityEngine;
using Logic;
using Logic.LPC;

public class MenuFactory
{
    public static GameObject dialog;

    private static CallBackShowDlg showDialog;

    /// <summary>
    /// Counter stamped into each menu as menu_cookie; it rises on every ShowMenu call that passes
    /// the null and mapping check, whether or not anything is shown.
    /// </summary>
    private  static int cookie = 0;

    public delegate void CallBackShowDlg(GameObject dialog);

    public delegate void MenuBtnProcessor(GameObject dialog);

    //////////////////////////////////////////////////////
    //
    // 代表右侧菜单的方法，显示具体菜单
    //
    //////////////////////////////////////////////////////
    static MenuFactory() {
        MenuM.MenuClosedHandler += HideMenu;
    }

	//
	// 显示菜单，只显示一个，后面一个会把前面一个顶替
	//
	public static bool ShowMenu()
	{
        LPCValue data = MenuM.CurrMenu;
		if(data == null || ! data.IsMapping) return false;
		
		// The stamp and HideMenu both come before any rejection below, so even a menu that is not
		// shown closes the current dialog and uses up a cookie number.
		data.AsMapping["menu_cookie"] = LPCValueFactory.Create(cookie ++);
		
        HideMenu();
		
		// A sure_flag menu is answered yes (1) at once, with no dialog; the flag is read as a
		// numeric string.
		if(data.AsMapping.ContainsKey("sure_flag"))
        {
            int sure_flag = Convert.ToInt32(data.AsMapping["sure_flag"].AsString);
            int yes = 1;
            Operation.CmdUserSureResult.Go(yes, sure_flag);
            return true;
        }

        if (data.AsMapping.ContainsKey("scene") && data.AsMapping["scene"].AsString != SceneM.CurrScene)
        {
            return false;
        }
        // had_shown is set just below, so the same menu data opens at most one dialog; a wrong
        // scene rejects the menu without marking it.
        if (data.AsMapping.ContainsKey("had_shown"))
        {
            return false;
        }

        data.AsMapping["had_shown"] = LPCValueFactory.Create(1);

        if (data.AsMapping.ContainsKey("extend"))
        {
            ShowOtherDialog(data.AsMapping);
        }
        else
        {
            ShowNpcTalkDialog(data.AsMapping);
        }
		
		return true;
	}
	
	public static void HideMenu()
	{
		if(dialog != null)
		{
            UnityEngine.Object.DestroyImmediate(dialog);
            dialog = null;
		}
	}

	//
	//显示对话菜单
	//
    private static void ShowNpcTalkDialog(LPCMapping data)
    {
        // An existing Dialog component is shown again instead of being replaced. Otherwise a fresh
        // dialog is created under the "Model" object, and nothing opens if that object is missing.
        if (dialog != null && dialog.GetComponent<Dialog>() != null)
        {
            dialog.GetComponent<Dialog>().Show();
            return;
        }
        HideMenu();

        GameObject dialogRoot = GameObject.Find("Model");
        if (dialogRoot == null) return;

        GameObject template_dialog = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/dialog/dialog");
        dialog = GameObjectLoader.Instantiate(template_dialog, dialogRoot.transform) as GameObject;
    }

	//
	//显示NPC的对话框
	//
	static void ShowOtherDialog(LPCMapping data)
	{
		//处理扩展菜单
		string dialogName		= string.Empty;
		
		// Known extend values pick a prefab under prefabs/dialog. exit and hide open nothing, and
		// any other value falls back to the talk dialog.
		switch(data["extend"].AsString)
		{
		case "confirm_and_cancel":	
            dialogName	= "boolDialog";						break;
		case "InputDialog":			
            dialogName	= "InputDialog";						break;
        case "confirm_and_cancel_int": 
			dialogName	= "BoolInputDialog";					break;
		case "sellAndBuyInputInt":
			dialogName	= "SellAndBuyInputIntDialog";			break;
		//扩展菜单中有退出标志------
		case "exit":				
			TryToExitInstance(data);					return;
		case "hide":
			App.log.Trace("MenuFactory.cs","隐藏菜单，不显示");
			                                   			return;
		default:		 
			ShowNpcTalkDialog(data);	return;
		}
		
		HideMenu();
		
		GameObject template_dialog	= ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/dialog/" + dialogName);
	
        dialog						= GameObjectLoader.Instantiate(template_dialog, GameObject.Find("Model").transform) as GameObject;

        // showDialog is set only while the ShowMenu call that asked for it runs, so it applies to
        // that dialog alone.
        if (showDialog != null)             showDialog(dialog);
		
		// Server menus, which have no client key, map confirm to the first item and cancel to the
		// second; client-built dialogs get their handlers from the caller instead. Both handlers
		// re-read MenuM.CurrMenu when clicked, and they close the dialog even when the menu has no
		// items.
		if(data["extend"].AsString == "confirm_and_cancel" && ! data.ContainsKey("client"))
		{
			BoolDialog boolDialog	= dialog.GetComponent<BoolDialog>();
			//确认，选择第一个
			boolDialog.ConfirmHandler	= delegate()
			{
                LPCValue item = MenuM.CurrMenu;
				if(item == null || item.AsMapping["items"] == null)
				{
					HideMenu();
					return;
				}
                Operation.CmdSelectMenuItem.Go(item.AsMapping["items"].AsArray[0]);
				HideMenu();
			};
			//取消，选择第二个
			boolDialog.CancelHandler	= delegate()
			{
                LPCValue item = MenuM.CurrMenu;
				if(item == null || item.AsMapping["items"] == null)
				{
					HideMenu();
					return;
				}
                Operation.CmdSelectMenuItem.Go(item.AsMapping["items"].AsArray[1]);
				HideMenu();
			};
		}
	}
	
	private static void TryToExitInstance(LPCMapping info)
	{
		LPCValue items		= info["items"];
		
		// Only the first item is used, and an empty item list sends nothing.
		if(items.AsArray.Count == 0) return;
        LPCValue item = items.AsArray[0];
        
        Dbase db      = new Dbase(item);

        int cur_room = AroundM.dbase.Query("current_room/rno", 0);
        // The item's exit_rno is read as a string and converted. The path sent back is [current
        // room, exit room]: room 101 with exit_rno "205" gives [101, 205], saved as an LPC string
        // under path.
        int ext_room = Convert.ToInt32(db.Query("exit_rno", string.Empty));

        LPCValue path = LPCValueFactory.CreateArray();
        path.AsArray.Add(LPCValueFactory.Create(cur_room));
        path.AsArray.Add(LPCValueFactory.Create(ext_room));

        db.Set("path", LPCSaveString.SaveToString(path));

        Operation.CmdSelectMenuItem.Go(new LPCValue() { AsMapping = db.QueryEntireDbase() });
	}

	//
	//弹出二选否定提示框
	//
	public static GameObject ShowBoolDialog(string content, string tip, MenuBtnProcessor ok)
	{
        // The short overloads pass an empty title, time and button names, no reward, doHide true,
        // and the default sound unless one is given.
        return ShowBoolDialog(string.Empty, content, tip, string.Empty, string.Empty, string.Empty, null, true, ok, null, null);
    }

    //自定义的声音
    public static GameObject ShowBoolDialogAltSound(string content, string tip, MenuBtnProcessor ok, string okSound)
    {
        return ShowBoolDialog(string.Empty, content, tip, string.Empty, string.Empty, string.Empty, null, true, ok, null, okSound);
    }

	public static GameObject ShowBoolDialog(string content, string tip, MenuBtnProcessor ok, MenuBtnProcessor cancel)
	{
        return ShowBoolDialog(string.Empty, content, tip, string.Empty, string.Empty, string.Empty, null, true, ok, cancel, null);
	}
	
	public static GameObject ShowBoolDialog(string title, string tip, string time, MenuBtnProcessor ok)
	{
        // The second argument here fills the tip and leaves content empty.
        return ShowBoolDialog(title, string.Empty, tip, time, string.Empty, string.Empty, null, true, ok, null, null);
	}

    public static GameObject ShowBoolDialog(string title, string content, string tip, string time, string okName, string cancelName, LPCValue reward, bool doHide, MenuBtnProcessor ok, MenuBtnProcessor cancel, string okSound)
	{
        LPCValue menu = LPCValueFactory.CreateMapping();
        menu.AsMapping.Add("time",      LPCValueFactory.Create(time));
        menu.AsMapping.Add("content",   LPCValueFactory.Create(content));
        menu.AsMapping.Add("tip",       LPCValueFactory.Create(tip));
        menu.AsMapping.Add("extend",    LPCValueFactory.Create("confirm_and_cancel"));
        // The client key keeps ShowOtherDialog from wiring its server-style handlers, so only the
        // handlers set below apply. doHide is written only when it is false, as 0.
        menu.AsMapping.Add("client",    LPCValueFactory.Create(1));
        menu.AsMapping.Add("okName",    LPCValueFactory.Create(okName));
        menu.AsMapping.Add("cancelName", LPCValueFactory.Create(cancelName));
        menu.AsMapping.Add("title", LPCValueFactory.Create(title));
        if (reward != null) menu.AsMapping.Add("reward", reward);
        if (doHide == false) menu.AsMapping.Add("doHide", LPCValueFactory.Create(0));
        ME.dbase.Set("current_menu/parsed", menu);
		
        ShowMenu();
		
        // No dialog means ShowMenu opened nothing, and the caller gets null with no handlers set.
        if (dialog == null) return null;
        dialog.GetComponent<BoolDialog>().ConfirmHandler = delegate()
        {
            // A click does nothing without an ok callback. With one, okSound plays if given,
            // otherwise the default button sound, and then the callback receives the dialog.
            if (ok != null)
            {
                if(string.IsNullOrEmpty(okSound)){
                    SoundPlay.Play("ef_btn_001", false, false);
                }else{
                    SoundPlay.Play(okSound,false,false);
                }
                ok(dialog);
            }
        };

        dialog.GetComponent<BoolDialog>().CancelHandler = delegate()
        {
            if (cancel != null)
                cancel(dialog);
        };

        return dialog;
	}

    public static void ShowRechargeDialog()
    {
        ShowRechargeDialog(L.MenuFactory_1);
    }

    public static void ShowRechargeDialog(string info)
    {
        LPCValue menu = LPCValueFactory.CreateMapping();
        menu.AsMapping.Add("content", LPCValueFactory.Create(string.Empty));
        menu.AsMapping.Add("tip", LPCValueFactory.Create(info));
        menu.AsMapping.Add("extend", LPCValueFactory.Create("confirm_and_cancel"));
        menu.AsMapping.Add("client", LPCValueFactory.Create(1));
        menu.AsMapping.Add("okName", LPCValueFactory.Create(L.DIALOG_3));
        ME.dbase.Set("current_menu/parsed", menu);

        ShowMenu();
        if (dialog == null) return;
        // Only confirm is wired here, to start a charge; cancel gets no handler.
        dialog.GetComponent<BoolDialog>().ConfirmHandler = delegate()
        {
            VipUI.Charge();
        };
    }

    public static GameObject ShowBoolInputIntDialog(string tip, BoolInputIntDialog.Confirm confirm = null, BoolInputIntDialog.Cancel cancel = null)
    {
        LPCValue menu = LPCValueFactory.CreateMapping();
        menu.AsMapping.Add("content", LPCValueFactory.Create(tip));
        menu.AsMapping.Add("extend", LPCValueFactory.Create("confirm_and_cancel_int"));
        ME.dbase.Set("current_menu/parsed", menu);

        ShowMenu();

        if (dialog == null) return null;

        // This extend value is not confirm_and_cancel, so ShowOtherDialog wires nothing, and the
        // callbacks and tip text are set directly; null callbacks stay null.
        BoolInputIntDialog bool_input_int_dialog = dialog.GetComponent<BoolInputIntDialog>();
        bool_input_int_dialog.cancelHandler = cancel;
        bool_input_int_dialog.confirmHandler = confirm;
        bool_input_int_dialog.tip.text = tip;

        return dialog;
    }

	//弹出购买、出售输入数量对话框
	public static GameObject ShowSellAndBuyInputIntDialog(string content, int price,  int number, int maxNumber, CallBackShowDlg showDlg)
    {
        LPCValue menu = LPCValueFactory.CreateMapping();
        menu.AsMapping.Add("content", LPCValueFactory.Create(content));
        menu.AsMapping.Add("price", LPCValueFactory.Create(price));
        menu.AsMapping.Add("number", LPCValueFactory.Create(number));
        menu.AsMapping.Add("maxNumber", LPCValueFactory.Create(maxNumber));
		
        // "sellAndBuyInputInt" opens SellAndBuyInputIntDialog, which reads these values.
        menu.AsMapping.Add("extend", LPCValueFactory.Create("sellAndBuyInputInt"));
        // showDlg receives the dialog from inside ShowMenu, right after it is created and before
        // this method returns it. If ShowMenu opens nothing, showDlg is not called.
        showDialog = showDlg;
        ME.dbase.Set("current_menu/parsed", menu);
		
        ShowMenu();
        showDialog = null;
		
        return dialog;
    }
	
	/// <summary>
	/// 输入框
	/// </summary>
	public static GameObject ShowInputDialog(string title, string content, int maxLength, CallBackShowDlg showDlg)
	{
		LPCValue menu					= LPCValueFactory.CreateMapping();
        menu.AsMapping.Add("title",     LPCValueFactory.Create(title));
        menu.AsMapping.Add("content",   LPCValueFactory.Create(content));
        menu.AsMapping.Add("maxLength", LPCValueFactory.Create(maxLength));
        menu.AsMapping.Add("extend",    LPCValueFactory.Create("InputDialog"));
        // Uses the same callback hand-off as the buy and sell dialog.
        showDialog						= showDlg;
        ME.dbase.Set("current_menu/parsed", menu);
		
        ShowMenu();
        showDialog = null;
		
        return dialog;
	}
}
