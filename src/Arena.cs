/*
 * Runs the arena screen as a tabbed host. In Awake, deferred through Scheduler.Call, it publishes
 * itself as the singleton, creates the shared info panel and background, wires each tab button to
 * SelectedBtn, and keeps the reputation label updated from ladder_rep. Start fills the info
 * panel's attribute icons and reopens the tab stored in the static selectedIndex. Only one child
 * panel is shown at a time, tracked by selectPanel. Child panels reach the shared info panel
 * through the singleton, and CheckFightTime gates a fight on the remaining attempts, offering a
 * gem-paid reset when none are left.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Logic;
using Logic.LPC;
using static Logic.Operation;

public class Arena : MonoBehaviour
{
    #region
    /// <summary>
    /// Static, so the chosen tab outlives this component and Start reopens it. SelectedBtn maps 0
    /// to ladder, 1 to challenge, 2 to chop and 3 to record.
    /// </summary>
    public static int selectedIndex = 0;
    /// <summary>
    /// Passed as the second format argument of the reputation label, next to the current
    /// ladder_rep.
    /// </summary>
    private const int MAX_LADDER_REP = 150;
    //UI
    public ScrollInfoPanel infoPanel;
    public List<GameObject> buttons;
    /// <summary>
    /// The panel currently shown. The Show methods compare against it to skip reopening and hide it
    /// before switching. It stays null until the first tab opens.
    /// </summary>
    private GameObject selectPanel;

    public ArenaLadderPanel ladderPanel;

    public ChallengePanel challengePanel;
    public ArenaChopPanel chopPanel;
    public ArenaRecordPanel recordPanel;

    public Texture reputationIcon;
    public Texture gemIcon;
    public UILabel rep;
    #endregion
    /// <summary>
    /// Assigned only inside Awake's scheduled call, so other panels can use it only after that call
    /// has run.
    /// </summary>
    public static Arena singleton;

    #region

    void Awake()
    {
        Scheduler.Call(() =>
        {
            singleton = this;

            // The info panel is created here and parented under this object, replacing whatever
            // infoPanel held before.
            GameObject infoPrefab = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/InfoPanel");
            GameObject infoIns = GameObjectLoader.InstantiateLayer(infoPrefab, transform);
            infoPanel = infoIns.GetComponent<ScrollInfoPanel>();

            GameObject bgPrefab = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/Background");
            GameObjectLoader.InstantiateLayer(bgPrefab, transform);

            foreach (GameObject btn in buttons)
            {
                // The handler looks up the sender's position in buttons, so reordering the list
                // changes which panel each button opens.
                btn.GetComponent<CButton>().ClickHandler += delegate(GameObject sender)
                {
                    SelectedBtn(buttons.IndexOf(sender));
                };
            }

            // The trigger is keyed "ArenaUI" and redraws the label whenever ladder_rep changes.
            // OnDestroy removes it by the same key.
            ME.user.dbase.RegisterTriggerField("ArenaUI", new string[] { "ladder_rep" }, new Task(delegate(object para, object[] list)
            {
                rep.text = string.Format(L.Arena_1, ME.user.QueryAttrib("ladder_rep"), MAX_LADDER_REP);
            }));
            // Fills the label once now, so it is not blank before the first change notification.
            rep.text = string.Format(L.Arena_2, ME.user.QueryAttrib("ladder_rep"), MAX_LADDER_REP);
        });
    }

    void OnDestroy()
    {
        Scheduler.Call(() =>
        {
            // The trigger is removed only while ME.isInGame holds.
            if(ME.isInGame)
            {
                ME.user.dbase.RemoveTriggerField("ArenaUI");
            }
        });
    }

    void Start()
    {
        Scheduler.Call(() =>
        {
            // Clearing first keeps the attribute list to exactly the rep and gem entries.
            singleton.infoPanel.ClearAttrib();
            singleton.infoPanel.AddAttribInfo("rep", reputationIcon);
            singleton.infoPanel.AddAttribInfo("gem", gemIcon);
            // Reopens the remembered tab, which is 0 on the first visit.
            SelectedBtn(selectedIndex);
        });
    }

    void SelectedBtn(int index)
    {
        // Rejects out-of-range indices, including the -1 that IndexOf returns for a sender not in
        // the list.
        if (index < 0 || index >= buttons.Count) return;

        // Each button's child "SelectedOb" serves as its highlight; only the chosen one is left
        // active.
        for (int i = 0; i < buttons.Count; i++)
        {
            if (i == index)
            {
                U3DUtil.FindChild(buttons[i], "SelectedOb").SetActive(true);
            }
            else
            {
                U3DUtil.FindChild(buttons[i], "SelectedOb").SetActive(false);
            }
        }
        selectedIndex = index;
        // An index above 3 that is still within buttons updates the highlight and selectedIndex
        // but opens no panel.
        switch (selectedIndex)
        {
            case 0:
                ShowBillboardPanel();
                break;
            case 1:
                ShowChallengePanel();
                break;
            case 2:
                ShowArenaChopPanel();
                break;
            case 3:
                ShowRecordPanel();
                break;
        }
    }

    private void ShowBillboardPanel()
    {
        // Reselecting the current tab returns early, so ShowArenaLadderPanel does not run again.
        if (selectPanel == ladderPanel.gameObject)
        {
            return;
        }
        if (selectPanel != null)
        {
            selectPanel.SetActive(false);
        }
        selectPanel = ladderPanel.gameObject;
        selectPanel.SetActive(true);
        ladderPanel.ShowArenaLadderPanel();
        
    }

    public void ShowChallengePanel()
    {
        if (selectPanel == challengePanel.gameObject)
        {
            return;
        }
        if (selectPanel != null)
        {
            selectPanel.SetActive(false);
        }
        // Same swap as the other tabs: hide the previous panel, activate this one, then let it
        // populate itself.
        selectPanel = challengePanel.gameObject;
        selectPanel.SetActive(true);
        challengePanel.ShowChallengePanel();
    }

    public void ShowArenaChopPanel()
    {
        if(selectPanel == chopPanel.gameObject)
        {
            return;
        }
        if (selectPanel != null)
        {
            selectPanel.SetActive(false);
        }
        selectPanel = chopPanel.gameObject;
        selectPanel.SetActive(true);
        chopPanel.ShowArenaChopPanel();
    }

    private void ShowRecordPanel()
    {
        if (selectPanel == recordPanel.gameObject)
        {
            return;
        }
        if (selectPanel != null)
        {
            selectPanel.SetActive(false);
        }
        selectPanel = recordPanel.gameObject;
        selectPanel.SetActive(true);
        recordPanel.ShowRecordPanel();
    }

    public void ShowInfo(List<string> info)
    {
        infoPanel.UpdateText(info);
    }

    public void ShowFighterInfo(string rid)
    {
        if(infoPanel == null)
        {
            return;
        }
        // An empty rid clears the info text instead of looking up a target.
        if (string.Empty == rid)
        {
            infoPanel.UpdateText(string.Empty);
            return;
        }
        // Passes the target data from ArenaM to the overload, which returns without changes on
        // null.
        ShowFighterInfo(ArenaM.GetTarget(rid));
    }
    public void ShowFighterInfo(LPCValue player)
    {
        if(null == player)
        {
            return;
        }

        List<string> info = new List<string>();
        // Colour tags such as [ffc75a] are prepended or passed as format arguments to the
        // localized strings.
        info.Add("[ffc75a]" + player.AsMapping["name"].AsString);
        info.Add(string.Format(L.Arena_3, "[d9d9d9]", player.AsMapping["level"].AsInt));
        if (player.AsMapping.ContainsKey("rank"))
        {
            info.Add(string.Format(L.Arena_4, "[d9d9d9]", player.AsMapping["rank"].AsInt));
        }
        int winRate = 0;
        // The win rate is an integer percentage and truncates. For example, 7 wins in 9 challenges
        // gives 700/9 = 77. Zero challenges leave it at 0, which avoids dividing by zero.
        int challengeTimes = player.AsMapping["arena"].AsMapping["challenge_times"].AsInt;
        if (challengeTimes != 0)
        {
            int winTimes = player.AsMapping["arena"].AsMapping["win_times"].AsInt;
            winRate = (winTimes * 100) / challengeTimes;
        }
        info.Add(string.Format(L.Arena_5, "[d9d9d9]", winRate));
        info.Add(string.Format(L.Arena_6, "[d9d9d9]", player.AsMapping["arena_score"].AsInt));
        // Daily ladder rewards appear only while the ladder tab is visible and the player has a
        // rank. Both values come from script formulas keyed by rank.
        if (ladderPanel != null && ladderPanel.gameObject.activeSelf && player.AsMapping.ContainsKey("rank"))
        {
            int rank = player.AsMapping["rank"].AsInt;
            int money = ScriptM.Formula<int>("CALC_LADDER_DAILY_MONEY_BOUNS", rank);
            int rankVal = ScriptM.Formula<int>("CALC_LADDER_DAILY_REP_BOUNS", rank);
            info.Add(string.Empty);
            info.Add(string.Format(L.Arena_7, "[ffc75a]", rank, money, rankVal));
        }

        if (infoPanel != null)
        {
            infoPanel.UpdateText(info);
        }
    }

    public void ShowMyInfo()
    {
        List<string> info = new List<string>();
        info.Add("[ffc75a]" + ME.user.GetName());
        info.Add(string.Format(L.Arena_8, "[d9d9d9]", ME.user.QueryAttrib("level")));
        info.Add(string.Format(L.Arena_9, "[d9d9d9]", ME.user.QueryAttrib("ladder_rank")));

        LPCValue me = ArenaM.GetMyData();
        int winRate = 0;
        // win_times may be missing from the user's own data, in which case it counts as 0. For
        // example, 3 challenges with no win_times gives 0%.
        LPCValue times = me.AsMapping["challenge_times"];
        if (times != null && times.AsInt != 0)
        {
            int winTimes = 0;
            if (me.AsMapping.ContainsKey("win_times"))
            {
                winTimes = me.AsMapping["win_times"].AsInt;
            }
            winRate = (winTimes * 100) / times.AsInt;
        }
        info.Add(string.Format(L.Arena_10, "[d9d9d9]", winRate));
        info.Add(string.Format(L.Arena_11, "[d9d9d9]", ME.user.QueryAttrib("arena_score")));

        // The player's own ladder rewards are shown only while the ladder panel is active.
        if (ladderPanel.gameObject.activeSelf)
        {
            int rank = ME.user.QueryAttrib("ladder_rank");
            int money = ScriptM.Formula<int>("CALC_LADDER_DAILY_MONEY_BOUNS", rank);
            int rankVal = ScriptM.Formula<int>("CALC_LADDER_DAILY_REP_BOUNS", rank);
            info.Add(string.Empty);
            info.Add(string.Format(L.Arena_12, "[ffc75a]", rank, money, rankVal));
        }

        infoPanel.UpdateText(info);
    }

    public delegate void FightOperation();
    /// <summary>
    /// The checks run in order. Remaining attempts run f at once. Otherwise non-VIP users get a
    /// message, users who have used up their resets get another, and anyone else is offered a
    /// gem-paid reset.
    /// </summary>
    public void CheckFightTime(FightOperation f)
    {
        if (ArenaM.GetRemainTimes() > 0)
        {
            f();
        }
        else if (VipM.GetUserVipRankLevel() == 0)
        {
            MessageM.ShowMessage(L.Arena_13);
        }
        else if (ArenaM.GetResetTimes() >= ArenaM.GetMaxRestTimes())
        {
            MessageM.ShowMessage(L.Arena_14);
        }
        else
        {
            // The cost is computed once when the dialog is built, and the confirm handler checks
            // gems against this value.
            int cost = ScriptM.Formula<int>("CALC_RESET_CHALLENGE_TIMS_GEM_COST", ME.user);
            string des = string.Format(L.Arena_15, cost, ArenaM.GetMaxRestTimes() - ArenaM.GetResetTimes());
            MenuFactory.ShowBoolDialog(des, L.Arena_16, delegate(GameObject dialog)
            {
                if (ME.user.QueryGem() < cost)
                {
                    MessageM.ShowMessage(L.Arena_17);
                }
                else
                {
                    // f runs right after the reset command is issued, without waiting for a reply.
                    CmdArenaResetChallengeTimes.Go();
                    f();
                }
            });
        }
    }
    #endregion
}
