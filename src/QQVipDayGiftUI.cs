/*
 * Runs the daily VIP gift panel inside QQVipUI. Init fetches the reward array from the CALC_QQVIP
 * formula for this panel's index. It shows one item per reward, adds QQVipDayGiftItem components
 * on first use, and preselects the entry that matches the player's VIP level. Init reruns when the
 * player's "qq" data changes or the VIP info message completes. UpdateStatus then sets the
 * description and the claim button.
 */
using System.Collections.Generic;
using UnityEngine;
using Logic;
using Logic.LPC;
using L = L_qq;

public partial class QQVipDayGiftUI : MonoBehaviour
{
    public List<GameObject> items;
    public List<GameObject> addItems;

    private int qqVipLevel;
    [HideInInspector]
    public LPCValue reward;
    [HideInInspector]
    public QQVipDayGiftItem SelectedOb;

    public static QQVipDayGiftUI singleton;

    void Awake()
    {
        Scheduler.Call(new Scheduler.SafeCallFunc(() =>
        {
            singleton = this;
            qqVipLevel = Logic.QQVipM.GetLevel();
            ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString(), new string[]{"qq"},
                new Task(delegate(object para, object[] list)
                {
                    Init();
                }));

            MsgM.RegisterDoneHook("msg_qq_vip_info", "QQVipDayGiftUI", (string cmd, Logic.LPC.LPCValue para) =>
            {
                Init();
            });   
        }));
    }

    void Start()
    {
        Scheduler.Call(new Scheduler.SafeCallFunc(() =>
        {
            Init();
        }));
    }

    void Init()
    {
        qqVipLevel = Logic.QQVipM.GetLevel();
        reward = ScriptM.Formula<LPCValue>("CALC_QQVIP", QQVipUI.singleton.panels.IndexOf(gameObject));
        for (int i = 0; i < items.Count; ++i)
        {
            if (i < reward.AsArray.Count)
            {
                items[i].SetActive(true);
                if (items[i].GetComponent<QQVipDayGiftItem>() == null)
                {
                    QQVipDayGiftItem item = items[i].AddComponent<QQVipDayGiftItem>();
                    // Preselects index level-1, so VIP level 3 picks entry 2; level 0 also picks
                    // entry 0.
                    item.SetData(i, i == (qqVipLevel>0? qqVipLevel-1: qqVipLevel));
                }
                else
                {
                    items[i].GetComponent<QQVipDayGiftItem>().
                        SetData(i, i == (qqVipLevel > 0 ? qqVipLevel - 1 : qqVipLevel));
                }
            }
            else
            {
                items[i].SetActive(false);
            }
        }
        // Extra slots continue the reward array after the main items. With 7 items, 3 extra slots
        // and 9 rewards, extra slots 0 and 1 show rewards 7 and 8, and slot 2 is hidden.
        for (int i = items.Count; i < addItems.Count+items.Count; i++)
        {
            int index = i - items.Count;
            if (i < reward.AsArray.Count)
            {
                addItems[index].SetActive(true);
                if (addItems[index].GetComponent<QQVipDayGiftItem>() == null)
                {
                    QQVipDayGiftItem item = addItems[index].AddComponent<QQVipDayGiftItem>();
                    item.SetAddData(i);
                }
                else
                {
                    addItems[index].GetComponent<QQVipDayGiftItem>().SetAddData(i);
                }
            }
            else
            {
                addItems[index].SetActive(false);
            }
        }
        UpdateStatus();
    }

    void OnEnable()
    {
        UpdateStatus();
    }

    private void UpdateStatus()
    {
        // Init can run from the trigger or the message while the panel is hidden; this return
        // keeps it from changing the shared info panel then.
        if (!gameObject.activeInHierarchy)
            return;
        if (SelectedOb != null)
        {
            QQVipUI.singleton.infoPanel.UpdateText(SelectedOb.data.AsMapping["desc"].AsString);
        }
        QQVipUI.singleton.infoPanel.ShowButton(1, true);
        // Claiming is enabled only for VIP players whose qq/daily_bonus is still 0.
        QQVipUI.singleton.infoPanel.EnableButton(1,
            ME.user.QueryAttrib("qq/daily_bonus") == 0 && Logic.QQVipM.GetIsVip(), false);
    }

    void OnDestroy()
    {
        Scheduler.Call(new Scheduler.SafeCallFunc(() =>
        {
            // The trigger is removed only while the game session is active.
            if (ME.isInGame)
            {
                ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString());
            }
            MsgM.RemoveDoneHook("msg_qq_vip_info", "QQVipDayGiftUI");   
        }));
    }
}
