/*
 * Builds and runs the full-screen VIP screen, with a shared info panel, open/renew buttons and
 * switchable tabs. menus and panels are parallel lists: selecting menu i hides the previous panel,
 * shows panels[i], and lights only menu i's "SelectedOb" child. Awake publishes the instance
 * through singleton, which tab panels read during their own setup. It also registers a
 * "msg_qq_vip_info" hook that refreshes the button sprites, and OnDestroy removes that hook. The
 * claim button sends a fetch command chosen by selectedIndex.
 */
using System;
using System.Collections.Generic;
using Logic;
using static Logic.Operation;
using UnityEngine;

public class QQVipUI : MonoBehaviour {
    public List<GameObject> menus;
    public List<GameObject> panels;

    public CButton btn1;
    public CButton btn2;
    public Texture moneyIcon;
    public Texture gemIcon;
    public Texture returnBtn;
    public Texture getBtn;

    [HideInInspector]
    public int selectedIndex = -1;
    [HideInInspector]
    public ScrollInfoPanel infoPanel;

    /// <summary>
    /// Set in Awake; Show returns early while it is non-null, so a second screen is not opened on
    /// top.
    /// </summary>
    public static QQVipUI singleton;

    public static void Show() {
        if (singleton != null) return;
        FullScreenUICtr.Open("prefabs/QQVip/ui_QQVip",(prefab)=>{
            if(prefab == null) return;
            GameObjectLoader.InstantiateLayer(prefab,FullScreenHardPoint.instance.gameObject.transform);
        });
    }

    void Awake() {
        Scheduler.Call(() => {
            singleton = this;
            GameObject back = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/Background");
            GameObjectLoader.InstantiateLayer(back, transform);
            GameObject infoPanelOb = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/InfoPanel");
            GameObject infoClone = GameObjectLoader.InstantiateLayer(infoPanelOb, transform);
            infoPanel = infoClone.GetComponent<ScrollInfoPanel>();

            infoPanel.AddButton(returnBtn, (index) => {
                Destroy(gameObject);
            });
            infoPanel.AddButton(getBtn, (index) => {
                // Maps the selected tab to a bonus kind: 1 is newbie, 2 daily, 3 level; tab 0 or
                // any other index sends nothing.
                switch (selectedIndex) {
                    case 1:
                        CmdFetchQQBonus.Go("newbie");
                        break;
                    case 2:
                        CmdFetchQQBonus.Go("daily");
                        break;
                    case 3:
                        CmdFetchQQBonus.Go("level");
                        break;
                }
            });
            infoPanel.AddAttribInfo("money", moneyIcon);
            infoPanel.AddAttribInfo("gem", gemIcon);

            btn1.ClickHandler += delegate(GameObject sender) {
                QQVipM.OpenQQVip();
            };              
            btn2.ClickHandler += delegate(GameObject sender) {
                QQVipM.OpenQQYearVip();
            };

            MsgM.RegisterDoneHook("msg_qq_vip_info", "QQVipUI", (cmd, para) => {
                SetQQVipData();
            });
        });
    }

    void Start() {
        Scheduler.Call(() => {
            InitMenu();
            SetQQVipData();
        });
    }

    void OnDestroy() {
        Scheduler.Call(() => {
            MsgM.RemoveDoneHook("msg_qq_vip_info", "QQVipUI");
        });
    }

    void SetQQVipData() {
        UISprite uis1 = btn1.gameObject.GetComponent<UISprite>();
        UISprite uis2 = btn2.gameObject.GetComponent<UISprite>();

        // Each button shows a renew sprite when the matching VIP state already holds and an open
        // sprite otherwise; for example, a monthly VIP without a yearly one gets "again" and
        // "openY".
        if (QQVipM.GetIsYearVip()) {
            uis2.spriteName = "againY";
        }
        else {
            uis2.spriteName = "openY";
        }
        if (QQVipM.GetIsVip()) {
            uis1.spriteName = "again";
        } else {
            uis1.spriteName = "open";
        }
    }

    void InitMenu() {
        for (int i = 0; i < menus.Count; i++) {
            menus[i].GetComponent<CButton>().ClickHandler += ShowPanel;
        }
        // Opens the first tab at start; menus must hold at least one entry or this index fails.
        ShowPanel(menus[0]);
    }

    public void ShowPanel(GameObject sender) {
        var index = menus.IndexOf(sender);
        // Clicking the tab that is already shown does nothing, so the panel is not hidden and
        // shown again.
        if (selectedIndex == index) {
            return;
        }
        ShowPanel(index);
    }

    public void ShowPanel(int index) {
        if (selectedIndex >= 0) {
            panels[selectedIndex].SetActive(false);
        }
        selectedIndex = index;
        SetMenuSelected(menus[index]);
        panels[index].SetActive(true);
    }

    void SetMenuSelected(GameObject menu) {
        foreach(GameObject menuItem in menus) {
            if (menuItem == menu) {
                // Every menu item needs a child named "SelectedOb"; this loop switches it on for
                // the chosen item and off for the rest.
                U3DUtil.FindChild(menuItem, "SelectedOb").SetActive(true);
            }
            else {
                U3DUtil.FindChild(menuItem, "SelectedOb").SetActive(false);
            }
        }
    }
}
