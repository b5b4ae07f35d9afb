/*
 * Provides a popup with an unequip button and a background that closes it. Callers set rid, then
 * call the static Show. Unequipping first asks ContainerM for a free bag position; with none, it
 * shows an alert and the menu stays open. With a free position, it sends CmdUnequip, unloads the
 * item from the character shown by BaggageUI, hides the menu and records the newbie step.
 */
using System;
using UnityEngine;
using Logic;
using static Logic.Operation;

/**
* 装备卸下菜单
*/
public class EquipPopMenu : MonoBehaviour
{
    public CButton unequip;
    public CButton background;
    /// <summary>
    /// Write-only: set through rid before Show; read only by the unequip handler.
    /// </summary>
    private string _rid;
    public static EquipPopMenu instance;

    public string rid
    {
        set { _rid = value; }
    }

    private void Awake()
    {
        Scheduler.Call(delegate
        {
            background.ClickHandler += delegate(GameObject sender)
            {
                Hide();
            };
            unequip.ClickHandler += delegate(GameObject sender)
            {
                string free_pos = ContainerM.GetFreePos(ME.user, 1);
                if (String.IsNullOrEmpty(free_pos))
                {
                    //道具槽已满，弹出提示
                    App.alart.Show("包裹已满无法卸载！");
                    return;
                }
                CmdUnequip.Go(_rid, ME.GetRid(), free_pos);
                Property p = Rid.FindObjectByRid(_rid);
                // Unloads from the character shown in BaggageUI, not from ME.
                var op = (Rid.FindObjectByRid(BaggageUI.player) as Container);
                op.UnloadProperty(p);
                Hide();
                NewBie.RecordNewbieOp("BaggageEquip", "Unload");
            };
            instance = this;
            // Starts hidden once wired; Show and Hide do nothing until instance is set here.
            Hide();
        });
    }
    

    public static void Show()
    {
        if (instance != null)
        {
            instance.gameObject.SetActive(true);
        }
    }
    
    public static void Hide()
    {
        if (instance != null)
        {
            instance.gameObject.SetActive(false);
        }
    }
}
