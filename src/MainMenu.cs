/*
 * Builds and runs the main menu button bar. Awake records the static instance and hides the bar
 * before newbie step 380. Start collapses the bar unless Player.expand is set, binds click
 * handlers, caches which gated buttons are unlocked and subscribes to changes in user level and
 * talent fields. Reset collapses or expands the bar, and expansion reveals the buttons one by one
 * through two coroutines. A click is throttled and mapped through pathTable to a prefab path or a
 * special action; the loaded prefab goes under the scene object that layerTable names for its
 * layer.
 */
using System.Collections;
using System;
using System.Collections.Generic;
using Logic;
using UnityEngine;
/**
* @file 主菜单
*/
public class MainMenu : MonoBehaviour
{
    public static MainMenu instance;
    public GameObject reputaionBtn;    // 声望
    public GameObject talenBtn;        // 签到
    public GameObject activityBtn;     // 活动
    public GameObject miracleBtn;      // 神迹
    public GameObject qqVipBtn;        // 小Q
    public GameObject dailyBtn;        // 日常
    public GameObject vipBtn;          // 商城
    public GameObject sysBtn;          // 设置
    public GameObject friendBtn;       // 好友
    public GameObject registerBtn;     // 登录
    public UIGrid grid;

    /// <summary>
    /// Item names listed here, except SevenDaysTask, open the activity screen preselected on that
    /// entry instead of their own window.
    /// </summary>
    List<string> activityQuick = new List<string>(new string[]{
        "InvestGem", "ChargeReward", "MorrowLogin", "SevenDaysTask"});
    /// <summary>
    /// Delay passed to WaitForMSeconds between staggered button reveals.
    /// </summary>
    public float t =100;
    /// <summary>
    /// Maps a clicked item name to a prefab path. A missing key makes the click do nothing, and an
    /// empty path shows the L.MainMenu_3 alert. The value "true" marks entries that a dedicated
    /// branch of the click handler deals with before any path is read.
    /// </summary>
    Dictionary<string, object> pathTable = Logic.GameUtil.NewMapping(new object[]{
        "活动", "prefabs/Activity/ActivityUI",
        "QQVip", "prefabs/QQVip/QQVip",
        "排名", "",
        "邮件", "",
        "系统", "prefabs/SystemMenu/SystemMenu",
        "招募", "prefabs/newPetRecruit/PetRecruitUI",
        "聚魂", "prefabs/Evocation/EvocationUI",
        "竞技", "true",
        "兑换", "prefabs/Bank/BankUI",
        "日常", "prefabs/DailyTask/DailyTask",
        "声望", "prefabs/Reputation/Reputation",
        "神迹", "prefabs/miracle/Miracle2",
        "好友", "prefabs/FriendUI/FriendsUI",
        "同盟", "",
        "商城","prefabs/MysticalShop/MysticalShop",
        "领奖", "true",
        "VIP", "prefabs/Vip/Vip",
        "天赋", "prefabs/Talent/TalentUI",
        "SevenDaysTask", "prefabs/SevenDaysTask/SevenDaysTask",
        "Register", "prefabs/Register/Register"
    });

    /// <summary>
    /// Maps a prefab's layer name to the name of the scene object it is parented under; a loaded
    /// prefab must use one of these layers, since the indexer is used without a ContainsKey check.
    /// </summary>
    public Dictionary<string, object> layerTable = Logic.GameUtil.NewMapping(new object[]{
        "Default", "Main Camera",
        "ngui", "界面",
        "mainmenu", "界面",
        "ngui2", "界面（上层）",
        "model", "Model",
        "newUI", "新界面"
    });

    /// <summary>
    /// Click gate: each accepted click clears it, and CanBeClicked sets it again, as can the
    /// CanClicked setter from outside.
    /// </summary>
    bool canBeClicked = true;
    /// <summary>
    /// Unlock states cached at Start, so that OnDataUpdated reacts only when a button first becomes
    /// unlocked.
    /// </summary>
    bool dailyUnlocked, talenUnlocked, friendUnlocked;

    void Awake()
    {
        Scheduler.Call(new Scheduler.SafeCallFunc(
       () =>
       {

           instance = this;
           // Below newbie step 380 the whole menu starts hidden.
           if (NewBie.Step < 380)
           {
               gameObject.SetActive(false); //界面先隐藏
           }

       }));
    }

    void Start()
    {
        Scheduler.Call(new Scheduler.SafeCallFunc(
      () =>
      {
          // A collapsed player state hides the buttons at startup.
          if (!Player.expand)
          {
              Reset(false);
          }

          ArticulatedClickEvent();
          dailyUnlocked = CheckActive("daily");
          talenUnlocked = CheckActive("talen");
          friendUnlocked = CheckActive("friend");
          // Changes to level, talent or talent_fast_times rerun the unlock checks; OnDestroy
          // removes this subscription by its "MainMenu" key.
          Logic.ME.user.dbase.RegisterTriggerField("MainMenu", new[] { "level", "talent", "talent_fast_times" },
                      new Task((para, list) => OnDataUpdated()));
          grid.Reposition();
      }));
        
    }

    void OnDestroy()
    {
        if (Logic.ME.isInGame)
        {
            Logic.ME.user.dbase.RemoveTriggerField("MainMenu");
        }
    }

    /// <summary>
    /// 按钮切换事件绑定
    /// </summary>
    public void ArticulatedClickEvent()
    {
        // Attaches the click handler to each MainMenuItem found under this object that has a
        // menuBtn.
        var menuItems = U3DUtil.GetComponentsInChildren<MainMenuItem>(gameObject);
        foreach (MainMenuItem menuItem in menuItems)
        {
            if (menuItem.menuBtn != null)
            {
                menuItem.menuBtn.ClickHandler += OnSeletedEventHandler;
            }
        }
    }
    /// <summary>
    /// Tells whether a gated button is unlocked. vip, sys and activity are always open; daily needs
    /// level 20, friend needs the AmazonCanyon chapter, talen needs isFinishMoor, reputaion needs
    /// newbie step 1510 and miracle step 1310. Names must match these spellings, and any other
    /// name, such as qqVip, returns false.
    /// </summary>
    public static bool CheckActive(string btn)
    {
        if(btn == "vip" || btn == "sys" || btn == "activity")
        {
            return true;
        }
        else if(btn == "daily")
        {
            return Logic.ME.user.QueryAttrib("level") >= 20;
        }
        else if(btn == "friend")
        {
            return Logic.InstanceM.CheckChapterFinished("AmazonCanyon");
        }
        else if (btn == "talen")
        {
            return Logic.InstanceM.isFinishMoor(L.MainMenu_1);
        }
        else if(btn == "reputaion")
        {
            return NewBie.Step >= 1510;
        }
        else if(btn == "miracle")
        {
            return NewBie.Step >= 1310;
        }
        return false;
    }

    public static void Reset(bool expand)
    {
        // Does nothing until Awake has set the instance.
        if (instance == null) return;
        // Collapsing hides the nine buttons, the grid and any FunctionSelect at once; expanding
        // leaves the buttons to the two reveal coroutines.
        if (!expand)
        {
            Player.HideRight();
            instance.activityBtn.SetActive(false);
            instance.qqVipBtn.SetActive(false);
            instance.dailyBtn.SetActive(false);
            instance.vipBtn.SetActive(false);
            instance.sysBtn.SetActive(false);
            instance.friendBtn.SetActive(false);
            instance.reputaionBtn.SetActive(false);
            instance.talenBtn.SetActive(false);
            instance.miracleBtn.SetActive(false);
            instance.grid.gameObject.SetActive(false);
            if (FunctionSelect.singleton != null)
            {
                FunctionSelect.singleton.gameObject.SetActive(false);
            }
        }
        else
        {
            Player.ShowRight();
            Coroutine.DispatchService(_ExpandUpMenu(), instance.gameObject);
            Coroutine.DispatchService(_ExpandDownMenu(), instance.gameObject);
            if (FunctionSelect.singleton != null)
            {
                FunctionSelect.singleton.gameObject.SetActive(true);
            }
            
        }
    }

    /// <summary>
    /// Reveals the top buttons one after another, t apart. With t at 100 and daily and friend
    /// unlocked, activity shows at 0, daily at 100, vip at 200, sys at 300, friend at 400 and the
    /// grid at 500; a locked daily or friend also drops its wait.
    /// </summary>
    static System.Collections.IEnumerator _ExpandUpMenu()
    {
        float t = instance.t;
        instance.activityBtn.GetComponent<MainMenuItem>().StartShow(false);
        if (CheckActive("daily"))
        {
            yield return new WaitForMSeconds(t);
            // Each delayed reveal rechecks Player.expand, so collapsing during the sequence stops
            // later buttons from appearing; the activity button, shown before the first wait, has
            // no such check.
            if (instance.dailyBtn != null && Player.expand)
            {
                instance.dailyBtn.GetComponent<MainMenuItem>().StartShow(false);
            }
        }
        yield return new WaitForMSeconds(t);
        if (instance.vipBtn != null && Player.expand)
        {
            instance.vipBtn.GetComponent<MainMenuItem>().StartShow(false);
        }
        yield return new WaitForMSeconds(t);
        if (instance.sysBtn != null && Player.expand)
        {
            instance.sysBtn.GetComponent<MainMenuItem>().StartShow(false);
        }
         if (CheckActive("friend"))
         {
             yield return new WaitForMSeconds(t);
             if (instance.friendBtn != null && Player.expand)
             {
                 instance.friendBtn.GetComponent<MainMenuItem>().StartShow(false);
             }
         }
        yield return new WaitForMSeconds(t);
        instance.grid.gameObject.SetActive(true);
        // Binds click handlers again once the reveal has finished.
        instance.ArticulatedClickEvent();
        
    }

    /// <summary>
    /// Reveals talen, reputaion and miracle in that order and waits t only after an unlocked one,
    /// so locked buttons leave no gap; miracle comes last and no wait follows it.
    /// </summary>
    static System.Collections.IEnumerator _ExpandDownMenu()
    {
        float t =  instance.t;
        if (CheckActive("talen"))
        {
            if (instance.talenBtn != null && Player.expand)
            {
                instance.talenBtn.GetComponent<MainMenuItem>().StartShow(true);
            }
            yield return new WaitForMSeconds(t);
        }
        if (CheckActive("reputaion"))
        {
            if (instance.reputaionBtn != null && Player.expand)
            {
                instance.reputaionBtn.GetComponent<MainMenuItem>().StartShow(true);
            }
            yield return new WaitForMSeconds(t);
        }
        if (CheckActive("miracle"))
        {
            if (instance.miracleBtn != null && Player.expand)
            {
                instance.miracleBtn.GetComponent<MainMenuItem>().StartShow(true);
            }
        }
        instance.ArticulatedClickEvent();
    }
    /// <summary>
    /// 加事件缓冲
    /// </summary>
    /// <returns></returns>
    IEnumerator CanBeClicked ()
    {
        // Lockout length before clicks are accepted again.
        yield return new WaitForMSeconds (500);
        canBeClicked = true;
    } 
    /// <summary>
    /// 设置按钮是否能反复点击
    /// </summary>
    public bool CanClicked
    {
        set { canBeClicked = value; }
    }
    /// <summary>
    /// 菜单切换事件
    /// </summary>
    /// <param name="sender">事件参数</param>
    void OnSeletedEventHandler(GameObject sender)
    {
        // Ignores further clicks until CanBeClicked resets the gate.
        if (!canBeClicked) return;
        canBeClicked = false;
        Coroutine.DispatchService(CanBeClicked(),gameObject);
       
        string menuText = (sender.GetComponent<MainMenuItem>().itemName);
      

        // Quick activity entries are rewritten to the activity key after their target is stored
        // for ActivityUI; SevenDaysTask keeps its own name and window.
        if (activityQuick.Contains(menuText) && menuText!="SevenDaysTask")
        {
            ActivityUI.quickSelectMenu = menuText; 
            menuText = "活动";
        }

        if (!pathTable.ContainsKey(menuText)) { return; } // 返回，如果该事件菜单尚未开通

        // Only clicks that pass the pathTable check are recorded for the newbie flow.
        NewBie.RecordNewbieOp("ClickMainMenu", menuText);

        // The QQVip, arena and bonus entries act directly and never read their pathTable value.
        if (menuText == "QQVip")
        {
            QQVipUI.Show();
            return;
        }

        if (menuText == "竞技")
        {
            Logic.Operation.CmdStartArena.Go();
            return;
        }

        if (menuText == "领奖")
        {
            // The bonus is claimed only when the receiver reports IsOk; otherwise the L.MainMenu_2
            // alert is shown.
            var receiver = new BonusReceiver();
            if (receiver.IsOk)
                receiver.ReceiveBonus();
            else
                App.alart.Show(L.MainMenu_2);
            return;
        }

        string path = pathTable[menuText].ToString();
        if (String.IsNullOrEmpty(path))
        {
            App.alart.Show(L.MainMenu_3);
            return;
        }
        // 打开系统界面暂时不使用全屏打开
        if (menuText == "系统")
        {
            // The downloaded object is cast to GameObject, and nothing is instantiated if the
            // parent named by layerTable is not found.
            ResourceCtr.DownLoad(path, new ResourceCtr.DownLoadHook((prefab) =>
            {
                var go = (prefab as GameObject);
                var layerName = LayerMask.LayerToName(go.layer);
                var parent = GameObject.Find(layerTable[layerName].ToString());
                if (parent != null)
                {
                    // 弹出遮罩，不能操作位置，后面有对位置的部分,特殊处理
                    GameObjectLoader.InstantiateLayer((prefab as GameObject), parent.transform);
                }
			}));
			return;
        }

        if (menuText == "聚魂")
        {
            // Evocation also requests its info and then goes on to open its window like the other
            // entries.
            Logic.Operation.CmdRequestEvocationInfo.Go();
        }

        FullScreenUICtr.Open(path, (prefab) =>
        {
            var go = prefab;
            var layerName = LayerMask.LayerToName(go.layer);
            var parent = GameObject.Find(layerTable[layerName].ToString());
			// Prefabs on the newUI layer go under the FullScreenHardPoint instance instead of the
			// object found by name.
			if (layerName == "newUI")
			{
				parent = FullScreenHardPoint.instance.gameObject;
			}
            if (parent != null)
            {
                // 弹出遮罩，不能操作位置，后面有对位置的部分,特殊处理
                GameObjectLoader.InstantiateLayer(prefab , parent.transform); 
            }
        });
    }
    /// <summary>
    /// Runs on each subscribed field change. For each button that has just become unlocked, it
    /// marks the button, activates it, refreshes the top items, starts its reveal and expands the
    /// whole menu again; buttons already unlocked are skipped.
    /// </summary>
    void OnDataUpdated()
    {
        if (!dailyUnlocked && CheckActive("daily"))
        {
            dailyUnlocked = true;
            dailyBtn.gameObject.SetActive(true);
            ResetTopMenu();
            dailyBtn.GetComponent<MainMenuItem>().StartShow(false);
            ShowAll();
        }

        if (!talenUnlocked && CheckActive("talen"))
        {
            talenUnlocked = true;
            talenBtn.gameObject.SetActive(true);
            ResetTopMenu();
            talenBtn.GetComponent<MainMenuItem>().StartShow(false);
            ShowAll();
        }

        if (!friendUnlocked && CheckActive("friend"))
        {
            friendUnlocked = true;
            friendBtn.gameObject.SetActive(true);
            ResetTopMenu();
            friendBtn.GetComponent<MainMenuItem>().StartShow(false);
            ShowAll();
        }
    }

    void ShowAll()
    {
        // Sets Player.expand to true and passes that value, so this always expands, then asks the
        // player view to redraw.
        Reset(Player.expand = true);
        Player.instance.Redraw(null, null);
    }

    void ResetTopMenu()
    {
        // Refreshes the four top items with null arguments after a new button has joined them.
        dailyBtn.GetComponent<MainMenuItem>().UpdateData(null, null);
        vipBtn.GetComponent<MainMenuItem>().UpdateData(null, null);
        sysBtn.GetComponent<MainMenuItem>().UpdateData(null, null);
        friendBtn.GetComponent<MainMenuItem>().UpdateData(null, null);
    }

}
