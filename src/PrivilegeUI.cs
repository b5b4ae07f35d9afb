/*
 * Shows the privilege overview inside QQVipUI. Its menu buttons open other panels, and its
 * description comes from the CALC_QQVIP formula for this panel's index. It hides QQVipUI's button
 * 1 each time it becomes enabled.
 */
using L = L_qq;
using System.Collections.Generic;
using UnityEngine;
using Logic;
using Logic.LPC;

public partial class PrivilegeUI : MonoBehaviour
{
    public List<CButton> menus;

    private string desc = string.Empty;

    void Awake()
    {
        Scheduler.Call(new Scheduler.SafeCallFunc(() =>
        {
            for (int i = 0; i < menus.Count; ++i)
            {
                // Copied per iteration so each click handler keeps its own 1-based panel number
                // instead of the shared loop variable.
                int index = i + 1;
                menus[i].ClickHandler += delegate(GameObject sender)
                {
                    QQVipUI.singleton.ShowPanel(index);
                };   
            }
        }));
    }

    void Start()
    {
        Scheduler.Call(new Scheduler.SafeCallFunc(() =>
        {
            desc = ScriptM.Formula<LPCValue>("CALC_QQVIP", QQVipUI.singleton.panels.IndexOf(gameObject)).AsMapping["desc"].AsString;
            QQVipUI.singleton.infoPanel.UpdateText(desc);
        }));
    }

    void OnEnable()
    {
        Scheduler.Call(new Scheduler.SafeCallFunc(() =>
        {
            if (!string.IsNullOrEmpty(desc))
            {
                QQVipUI.singleton.infoPanel.UpdateText(desc);
            }
            QQVipUI.singleton.infoPanel.ShowButton(1, false);
        }));
    }
}
