/*
 * Drives the group activity screen: menu buttons that open activity prefabs, the
 * create/leave/dismiss button, and the buttons and text of the shared GroupUI info panel. Awake
 * wires the click handlers and subscribes to user dbase field triggers and MsgM done hooks. These
 * re-run InitCreateBtn, UpdateDesc, ShowReplacer, InitHint and HumanInvadeHint when the server
 * data changes. OnDestroy removes them under the same keys. OnEnable rebuilds the info panel
 * buttons each time the panel is shown. The HumanInvade entry gets special handling. Outside its
 * active time, Show displays a countdown or an offer to finish the activity for gems, depending on
 * the local hour.
 */
using Logic;
using Logic.LPC;
using System;
using System.Collections.Generic;
using UnityEngine;

public class GroupActivityPanel : MonoBehaviour
{
    public List<GameObject> menus;
    public List<UILabel> Tips;
    public CButton createBtn;

    /// <summary>
    /// All setup runs inside Scheduler.Call. The hook and trigger keys are built from this object's
    /// instance ID, so several panels do not overwrite each other's subscriptions.
    /// </summary>
    private void Awake()
    {
        Scheduler.Call(() =>
        {
            createBtn.ClickHandler += this.CreateGroup;
            SetTips();

            for (int i = 0; i < menus.Count; ++i)
            {
                menus[i].GetComponent<CButton>().ClickHandler += OpanPanel;
            }
            HumanInvadeHint();


            // A change to gang_relations can switch the user between leader and member, so the
            // create button label is recomputed.
            ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString(), new string[] { "gang_relations" }, new Task(delegate (object para, object[] list)
            {
                InitCreateBtn();
            }));

            // The hook key carries a suffix that distinguishes it from the
            // MSG_NOTIFY_ACTIVITY_TIME key registered under the bare instance ID. OnDestroy
            // removes it with the same suffix.
            MsgM.RegisterDoneHook("msg_notify_group_info", gameObject.GetInstanceID().ToString() + "GroupActivityPanel.cs",
                delegate(string cmd, LPCValue para)
                {
                    UpdateDesc();
                    ShowReplacer();
                }
                );

            ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString(), new string[] { "my_group_info" }, new Task(delegate (object para, object[] list)
            {
                UpdateDesc();
            }));

            // The donate trigger uses its own key suffix, so OnDestroy removes it with a separate
            // call.
            ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString() + "donate", new string[] { "donate" }, new Task(delegate (object para, object[] list)
            {
                InitHint();
            }));

            MsgM.RegisterDoneHook("MSG_NOTIFY_ACTIVITY_TIME", gameObject.GetInstanceID().ToString(), delegate (string cmd, LPCValue para)
            {
                // Unity's overloaded == reports a destroyed component as null. This guard stops a
                // hook that fires after destruction from touching the panel.
                if (this == null)
                {
                    return;
                }
                HumanInvadeHint();
            }
            );
        }
        );
    }

    /// <summary>
    /// The label matches what CreateGroup will do: leaders see the dismiss text, others see the
    /// leave text.
    /// </summary>
    private void InitCreateBtn()
    {
        if (GroupM.IsGroupLeader())
        {
            U3DUtil.FindChild(createBtn.gameObject, "Label").GetComponent<UILabel>().text = L.GroupActivityPanel_1;
        }
        else
        {
            U3DUtil.FindChild(createBtn.gameObject, "Label").GetComponent<UILabel>().text = L.GroupActivityPanel_2;
        }
    }

    private void OnDestroy()
    {
        // Keys here must match those used in Awake. Trigger fields are removed only while
        // ME.isInGame is true.
        Scheduler.Call(
            () =>
            {
                MsgM.RemoveDoneHook("msg_notify_group_info", gameObject.GetInstanceID().ToString()+"GroupActivityPanel.cs");
                MsgM.RemoveDoneHook("MSG_NOTIFY_ACTIVITY_TIME", gameObject.GetInstanceID().ToString());
                if (ME.isInGame)
                {
                    ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString());
                    ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString() +"donate");
                }
            }
            );
    }


    /// <summary>
    /// The FunctionPath component on the clicked menu gives the prefab name under
    /// prefabs/AlliesGamble/. Buttons without a path do nothing.
    /// </summary>
    private void OpanPanel(GameObject sender)
    {
        FunctionPath path = sender.GetComponent<FunctionPath>();
        if (path == null || string.IsNullOrEmpty(path.path))
        {
            return;
        }

        string name = path.path;
        if (name == "HumanInvade" && !HumanInvade.isInTime) //人族入侵未开始
        {
            Show();
            return;
        }

        // The prefab is instantiated under a root object looked up by name. If that object does
        // not exist, the downloaded prefab is dropped.
        ResourceCtr.DownLoad("prefabs/AlliesGamble/", name, delegate (UnityEngine.Object prefab)
        {
            GameObject parent = GameObject.Find("新界面");
            if (parent == null) return;

            GameObjectLoader.InstantiateLayer(prefab as GameObject, parent.transform);
        }
        , ResourceCtr.PRIORITY.HIGHT);
    }

    /// <summary>
    /// The branch is chosen by the local hour. From 5 to 12 a countdown is shown. Below 5 or from
    /// 15 on, the gem offer appears if resist_record is null or an empty array; otherwise the
    /// countdown is shown. At 13 and 14 neither branch runs. Example: at 16:00 with no records, the
    /// dialog asks for COST.HUMAN_INVADE gems.
    /// </summary>
    private void Show()
    {
        TimeSpan ts = GameUtil.GetTimeSpan(ActivityM.humanInvadeStartTime);

        int dt = DateTime.Now.Hour;
        if (dt >= 5 && dt <= 12)
        {
            MessageM.ShowMessage(string.Format(L.HumanInvade_0, ts));
            // UpdateMessage repeats every 0.1 s, starting immediately, until it cancels itself.
            InvokeRepeating("UpdateMessage", 0f, .1f);
        }
        else if (dt < 5 || dt >= 15)
        {
            if (ME.user.Query("activity/human_invade/resist_record") == null || (ME.user.Query("activity/human_invade/resist_record").IsArray && ME.user.Query("activity/human_invade/resist_record").AsArray.Count == 0))
            {
                int COST_ = COST.HUMAN_INVADE;
                // The gem balance is checked on confirmation, not when the dialog opens, so it
                // uses the balance at that moment.
                MenuFactory.ShowBoolDialog(string.Empty, string.Format(L.HumanInvade_25, COST_), Convert.ToString(ActivityM.humanInvadeStartTime), delegate(GameObject dialog)
                {
                    if (COST_ <= ME.user.QueryAttrib("gem"))
                    {
                        Operation.CmdFinishHumanInvade.Go();
                    }
                    else
                    {
                        App.alart.Show(L.HumanInvade_27);
                    }
                }
                );
            }
            else
            {
                MessageM.ShowMessage(string.Format(L.HumanInvade_0, ts));
                InvokeRepeating("UpdateMessage", 0f, .1f);
            }
        }
    }

    private void UpdateMessage()
    {
        TimeSpan ts = GameUtil.GetTimeSpan(ActivityM.humanInvadeStartTime);

        // When the Seconds component of the remaining span goes negative, the message dialog is
        // destroyed and the repeat stops. Otherwise the text is refreshed with the new span.
        if (ts.Seconds < 0)
        {
            Destroy(MessageM.dialog);
            CancelInvoke("UpdateMessage");
            return;
        }

        MessageM.UpdataText(string.Format(L.HumanInvade_0, ts));
    }

    private void UpdateDesc()
    {
        // Skipped while hidden. OnEnable writes the description anyway when the panel is shown
        // again.
        if (!gameObject.activeInHierarchy)
        {
            return;
        }

        ScrollInfoPanel panel = GroupUI.singleton.infoPanel;
        panel.UpdateText(GroupM.GetGroupDesc());
    }

    private void ShowAnnounce()
    {
        // Submitting the input sends the new announcement, then requests group info. The
        // msg_notify_group_info hook then rewrites the description.
        GroupUI.singleton.infoPanel.AddButton(GroupUI.singleton.announceBtn, delegate(int index)
        {
            InputDialog.ShowInputDialog("[b6ff83]" + L.GroupActivityPanel_3,
                delegate(string content)
                {
                    Operation.CmdUpdateGangData.Go(content);
                    Operation.CmdGroupInfo.Go();
                }
                );
        }
        );
    }

    private void ShowReplacer()
    {
        ScrollInfoPanel panel = GroupUI.singleton.infoPanel;
        // The succeed button and its alert are added only when this user is the designated
        // replacer and button 3 is not already present. This prevents duplicates when group info
        // arrives again.
        if (!string.IsNullOrEmpty(GroupM.GetGroupReplacer()) && GroupM.GetGroupReplacer() == ME.GetRid() && !panel.isExsitButton(3))
        {
            panel.AddButton(GroupUI.singleton.succeedBtn, delegate(int index)
            {
                Operation.CmdReplaceGroupLeader.Go();
                Operation.CmdGroupInfo.Go();
            }
            );

            //获得盟主的职位
            App.alart.Show("贵盟盟主离线已超过7天，\n您现在可以接任他的职位。");
        }
        else if (string.IsNullOrEmpty(GroupM.GetGroupReplacer()) || GroupM.GetGroupReplacer() != ME.GetRid())
        {
            // When the user is no longer the replacer, the succeed button is removed. A leader
            // gets the announce button added again.
            if (panel.isExsitButton(3))
            {
                panel.ClearButton(3);
                if (GroupM.IsGroupLeader())
                { ShowAnnounce(); }
            }
        }
    }

    private void Start()
    {
        Scheduler.Call(
            () =>
            {
                InitCreateBtn();
                InitHint();
            }
            );
    }

    private void InitHint()
    {
        // The donation hint lives on a child found by name anywhere below this object.
        ActivityMenuHint hint = U3DUtil.FindChildDeep(gameObject, "教会捐赠").GetComponent<ActivityMenuHint>();

        if (hint == null) return;

        // A missing donate field counts as 0 and shows the ADVANCE_CONDITON hint. Any other value
        // hides it.
        if (ME.user.dbase.Query("donate", 0) == 0)
        {
            hint.ShowHint(ActivityMenuHint.HintType.ADVANCE_CONDITON);
        }
        else
        {
            hint.ShowHint(ActivityMenuHint.HintType.NONE);
        }
    }

    private void SetTips()
    {
        if (Tips != null)
        {
            // Each label takes the text at the same index in L.GroupActivityPanel_7, so that list
            // must have at least Tips.Count entries. Null labels are skipped.
            for (int i = 0; i < Tips.Count; i++)
            {
                if (Tips[i] != null)
                {
                    Tips[i].text = L.GroupActivityPanel_7[i];
                }
            }
        }
    }

    private void OnEnable()
    {
        Scheduler.Call(
            () =>
            {
                ScrollInfoPanel panel = GroupUI.singleton.infoPanel;

                // Every enable clears and re-adds all panel buttons in a fixed order: return, then
                // announce (leader) or the replacer check (member), then jigsaw.
                panel.ClearButton();
                panel.AddButton(GroupUI.singleton.returnBtn, delegate(int index)
                {
                    FullScreenUICtr.Close();
                }
                );

                panel.UpdateText(GroupM.GetGroupDesc());

                if (GroupM.IsGroupLeader())
                {
                    ShowAnnounce();
                }
                else
                {
                    ShowReplacer();
                }
                panel.AddButton(GroupUI.singleton.jigsawBtn, delegate (int index)
                {
                    JigsawActivityDialog.Show(JigsawActivityType.GangMedal);
                }
                );
            }
            );
    }

    /// <summary>
    /// One button serves both roles. A leader is asked to confirm dismissing the group; anyone else
    /// is asked to confirm leaving it.
    /// </summary>
    private void CreateGroup(GameObject sender)
    {
        if (GroupM.IsGroupLeader())
        {
            MenuFactory.ShowBoolDialog(string.Empty,
                string.Format(L.GroupActivityPanel_4, "[d9d9d9]", "[ffc75a]", string.Empty),
                delegate(GameObject dialog)
                {
                    Operation.CmdDismissGang.Go();
                }
                );
        }
        else
        {
            MenuFactory.ShowBoolDialog("[b6ff83]" + L.GroupActivityPanel_5,
                string.Format(L.GroupActivityPanel_6, "[d9d9d9]", "[ffc75a]", string.Empty),
                delegate(GameObject dialog)
                {
                    Operation.CmdLeftGroup.Go();
                }
                );
        }
    }

    private void HumanInvadeHint()
    {
        GameObject hint = U3DUtil.FindChild(gameObject, "Buttons/人族入侵/Hint");
        // The highlight effect is attached to the fourth entry of menus, so menus needs at least
        // four items.
        GameObject p = menus[3].gameObject;

        // While the activity is active, the hint child is hidden. The effect is shown only if
        // GetHumanInvadeRemindTimes is non-zero. Outside the active time, the hint is shown and
        // any attached effect is removed.
        if (HumanInvade.isInTime)
        {
            if (hint != null) hint.gameObject.SetActive(false);

            if (ActivityM.GetHumanInvadeRemindTimes() != 0)
            {
                EffectHintTool.Get(p).AttachEffect("EffectPrefabs/ef_ui_008_2", p.transform.parent, p.transform.localPosition, new Vector3(1.1f, 0.85f, 1));
            }
            else if (p.GetComponent<EffectHintTool>() != null)
            {
                EffectHintTool.Get(p).DetachEffect();
            }

        }
        else
        {
            if (hint != null) hint.gameObject.SetActive(true);

            if (p.GetComponent<EffectHintTool>() != null)
            {
                EffectHintTool.Get(p).DetachEffect();
            }
        }
    }
}
