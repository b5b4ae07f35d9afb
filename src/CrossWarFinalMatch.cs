/*
 * Drives the final-stage bracket panel of the cross-server war, laying out eight server slots and
 * the seven result lines joining them, with page-by-page browsing of the schedule. Awake runs only
 * while the war is in its final stage: it wires the page buttons, builds the slot and line
 * components and subscribes to look-on, bet and final-result updates. Those updates call
 * ShowServers, which fills the slots for the current page and then redraws the lines from the
 * advancing positions. InitButtons rebuilds the view and bet buttons on the shared CrossWar info
 * panel, and they stay disabled until EnableButtons runs.
 */
using UnityEngine;
using System.Collections.Generic;
using Logic;
using Logic.LPC;

public class CrossWarFinalMatch : MonoBehaviour
{
    public UILabel title;
    public UILabel round;
    public UILabel pageLabel;
    public Texture viewTex;
    public Texture gameTex;
    public Texture gemTex;
    public GameObject win1;
    public GameObject win2;

    public GameObject serverParent;
    private List<FinalMatchServer> servers;

    public GameObject linesParent;
    private List<FinalMatchLine> lines;

    public GameObject pageUp;
    public GameObject pageDown;

    /// <summary>
    /// Page count, recomputed by ShowServers on each call: 1 during the last-four stage, otherwise
    /// the number of finalists divided by PAGE_SIZE.
    /// </summary>
    private int totolPage;
    /// <summary>
    /// Zero-based page index; the page label shows it as page + 1.
    /// </summary>
    private int page;
    /// <summary>
    /// Total button count on the shared info panel. The view and bet buttons added last are
    /// addressed as btnSum - 2 and btnSum - 1.
    /// </summary>
    private int btnSum;

    public static CrossWarFinalMatch singleton;
    /// <summary>
    /// One page is a bracket of 8 slots, so it needs 7 lines: 4 for the first round, 2 for the
    /// second and 1 for the final.
    /// </summary>
    private const int PAGE_SIZE = 8;

    void Awake()
    {        
        Scheduler.Call(() =>
        {
            CrossWarFinalMatch.singleton = this;

            // Level 20 or above gives one more panel button, which shifts the view and bet indices
            // up by one.
            if (Logic.ME.user.QueryAttrib("level") >= 20)
            {
                this.btnSum = 4;
            }
            else
            {
                this.btnSum = 3;
            }
            // Leaving early skips the subscriptions and the slot setup, so none of the update
            // handlers below are registered.
            if (!CrossWarM.IsFinalMatch())
            {
                this.gameObject.SetActive(false);

                return;
            }
            // The last-four stage shows the second banner, and every other final round shows the
            // first.
            if (CrossWarM.IsLastFourMatch())
            {
                this.win1.SetActive(false);
                this.win2.SetActive(true);

                this.win2.GetComponentInChildren<UILabel>().text = L.CrossWarFinalMatch_12;
            }
            else
            {
                this.win1.SetActive(true);
                this.win2.SetActive(false);

                this.win1.GetComponentInChildren<UILabel>().text = L.CrossWarFinalMatch_13;
            }

            pageUp.GetComponent<CButton>().ClickHandler += this.PageUp;
            pageDown.GetComponent<CButton>().ClickHandler += this.PageDown;

            this.ShowRoundInfo();

            this.InitServers();

            // The trigger and the message hooks are keyed by this object's instance id, so
            // OnDestroy can remove exactly these entries.
            Logic.ME.user.dbase.RegisterTriggerField(this.gameObject.GetInstanceID().ToString(), new string[]{
                    "cross_look_on",
                },new Task(this.UpdateLookOn));

            MsgM.RegisterDoneHook("msg_cross_bet_on", this.gameObject.GetInstanceID().ToString(), this.UpdateBetOn);

            MsgM.RegisterDoneHook("msg_cross_final_result", this.gameObject.GetInstanceID().ToString(), (cmd, para) =>
                {
                    this.ShowServers();
                });
        });
    }

    void Start()
    {
        Scheduler.Call(() =>
        {
            this.InitButtons();
            this.ShowServers();
        });
    }

    void OnDestroy()
    {
        Scheduler.Call(() =>
        {
            // The data-field trigger is removed only while in game, but the two message hooks are
            // always removed.
            if (Logic.ME.isInGame)
            {
                Logic.ME.user.dbase.RemoveTriggerField(this.gameObject.GetInstanceID().ToString());
            }

            MsgM.RemoveDoneHook("msg_cross_bet_on", this.gameObject.GetInstanceID().ToString());
            MsgM.RemoveDoneHook("msg_cross_final_result", this.gameObject.GetInstanceID().ToString());
        });
    }

    void OnEnable()
    {
        if (CrossWar.singleton == null)
        {
            return;
        }
        // Each time the panel becomes visible it rebuilds its buttons on the shared info panel and
        // switches that panel to chat.
        this.InitButtons();
        CrossWar.singleton.isChat = true;
        CrossWar.singleton.ShowInfo(ChatUIM.chatMsg);
    }

    void OnDisable()
    {
        // The selection is static, so it is cleared here. Otherwise a stale highlight and the
        // selected server name would carry over to the next time the panel is shown.
        if (FinalMatchServer.selectedItem != null)
        {
            FinalMatchServer.selectedItem.SetSelected(false);
        }
        FinalMatchServer.selectedItem = null;
    }

    /// <summary>
    /// Runs when the user's cross_look_on field changes, and lets each slot refresh its look-on
    /// marker.
    /// </summary>
    void UpdateLookOn(object para, object[] list) {
        foreach(FinalMatchServer fms in this.servers) {
            fms.SetLookOn();
        }
    }

    private void ShowRoundInfo()
    {
        int rest = CrossWarM.GetFinalRestNum();
        // With more than four left, the text shows the count of stored results, the remaining
        // count and the matches in this round. For example, 16 remaining gives 8 matches. Three or
        // four remaining uses the second text, and fewer uses the third.
        if (rest > 4)
        {
            this.round.text = string.Format("[b6ff83]" + L.CrossWarFinalMatch_1, CrossWarM.GetFinalResult().AsArray.Count, rest, rest / 2);
        }
        else if (rest > 2)
        {
            this.round.text = "[b6ff83]" + L.CrossWarFinalMatch_2;
        }
        else
        {
            this.round.text = "[b6ff83]" + L.CrossWarFinalMatch_3;
        }

        this.title.text = string.Format(L.CrossWarFinalMatch_4, CrossWarM.GetGroupDesc().AsMapping["group"].AsString);
    }

    private void UpdateBetOn(string cmd, LPCValue para)
    {
        foreach (FinalMatchServer fms in this.servers)
        {
            fms.SetGameble();
        }
    }

    /// <summary>
    /// Clears the shared button bar and adds a view button and a bet button. Both act on
    /// FinalMatchServer.selectedItem and do nothing while no slot is selected.
    /// </summary>
    public void InitButtons()
    {
        CrossWar.singleton.ClearButtons();

        CrossWar.singleton.InfoPanel.AddButton(this.viewTex, delegate(int index)
        {
            if (FinalMatchServer.selectedItem == null)
            {
                return;
            }
            Operation.CmdCrossMarkLookOnDist.Go(FinalMatchServer.selectedItem.serverName);
        });

        int rest = CrossWarM.GetFinalRestNum();
        // Maps the remaining count to a row in the bet table as floor(log2(rest)) - 1. For
        // example, 16 gives row 3, 8 gives row 2, 4 gives row 1 and 2 gives row 0. A count of 1 or
        // less is used unchanged as the row.
        if (rest > 1)
        {
            rest = (int)Mathf.Log((float)rest, 2f) - 1;
        }
        // The row and the table are captured now, so the dialog and the cost shown reflect the
        // round in which the buttons were last built.
        LPCValue betTable = CrossWarM.GetBetOnDesc();

        CrossWar.singleton.InfoPanel.AddButton(this.gameTex, delegate(int index)
        {
            if (FinalMatchServer.selectedItem == null)
            {
                return;
            }
            MenuFactory.ShowBoolDialog(
                string.Format(L.CrossWarFinalMatch_5,
                    betTable.AsArray[rest].AsMapping["gem"].AsInt,
                    CrossWarM.GetServerName(FinalMatchServer.selectedItem.serverName),
                    "[b6ff83]",
                    betTable.AsArray[rest].AsMapping["money"].AsInt,
                    betTable.AsArray[rest].AsMapping["other"].AsInt
                ), string.Empty,
                delegate(GameObject dialog)
                {
                    // If the user has less gem than this row's cost, the recharge dialog opens and
                    // no bet is sent.
                    if (ME.user.QueryAttrib("gem") < betTable.AsArray[rest].AsMapping["gem"].AsInt)
                    {
                        MenuFactory.ShowRechargeDialog();
                        return;
                    }
                    Operation.CmdCrossBetOn.Go(FinalMatchServer.selectedItem.serverName);
                    // After the bet command is sent, the bet button is disabled so the same bet
                    // can't be placed again from this button set.
                    CrossWar.singleton.InfoPanel.EnableButton(index, false, true);
                });
        });
        // Shows this row's gem cost on the bet button.
        CrossWar.singleton.InfoPanel.SetButtonCost(btnSum - 1, betTable.AsArray[rest].AsMapping["gem"].AsInt, gemTex);


        // Both action buttons start disabled until a slot is selected.
        this.DisableButtons();
    }

    public void EnableButtons()
    {
        // Needs a selected slot, because the bet button is enabled only if CrossWarM.CanBetOn
        // allows betting on that server.
        CrossWar.singleton.InfoPanel.EnableButton(btnSum - 2, true, false);

        CrossWar.singleton.InfoPanel.EnableButton(btnSum - 1, CrossWarM.CanBetOn(FinalMatchServer.selectedItem.serverName), false);
    }

    public void DisableButtons()
    {
        CrossWar.singleton.InfoPanel.EnableButton(btnSum - 2, false, false);

        CrossWar.singleton.InfoPanel.EnableButton(btnSum - 1, false, false);
    }

    private void PageUp(GameObject sender)
    {
        // PageUp moves forward and stops at the last page. The two gray checks that follow dim
        // each arrow once its end is reached.
        if (this.page >= this.totolPage - 1)
        {
            return;
        }

        this.page++;

        if (this.page <= 0)
        {
            GrayCtr.StartGray(this.pageDown);
        }
        else
        {
            GrayCtr.StopGray(this.pageDown);
        }

        if (this.page >= this.totolPage - 1)
        {
            GrayCtr.StartGray(this.pageUp);
        }
        else
        {
            GrayCtr.StopGray(this.pageUp);
        }

        this.ShowServers();
    }

    private void PageDown(GameObject sender)
    {
        // PageDown moves back and stops at page 0.
        if (this.page <= 0)
        {
            return;
        }

        this.page--;

        if (this.page <= 0)
        {
            GrayCtr.StartGray(this.pageDown);
        }
        else
        {
            GrayCtr.StopGray(this.pageDown);
        }

        if (this.page >= this.totolPage - 1)
        {
            GrayCtr.StartGray(this.pageUp);
        }
        else
        {
            GrayCtr.StopGray(this.pageUp);
        }

        this.ShowServers();
    }

    private void InitServers()
    {
        this.servers = new List<FinalMatchServer>();

        for (int i = 0; i < PAGE_SIZE; i++)
        {
            // Expects children named Server0 to Server7 under serverParent, and Line0 to Line6
            // under linesParent.
            FinalMatchServer fms = U3DUtil.FindChild(this.serverParent, "Server" + i).AddComponent<FinalMatchServer>();
            this.servers.Add(fms);
        }

        this.lines = new List<FinalMatchLine>();

        for (int i = 0; i < PAGE_SIZE - 1; i++)
        {
            FinalMatchLine fml = U3DUtil.FindChild(this.linesParent, "Line" + i).AddComponent<FinalMatchLine>();
            this.lines.Add(fml);
        }
    }

    private void ShowServers()
    {
        // In the last-four stage the whole bracket fits one page, and the slots come from the
        // round-of-8 list instead of the schedule.
        if (CrossWarM.IsLastFourMatch())
        {
            this.totolPage = 1;
            var serverList = CrossWarM.GetFinalServerByRound(8);
            var resultList = CrossWarM.GetFinalServer(8);
            // If the list doesn't hold exactly 8 servers, the method returns before updating the
            // page label and the lines.
            if (serverList.Count != 8)
            {
                return;
            }

            for (int i = 0; i < PAGE_SIZE; i++)
            {
                this.servers[i].SetServer(serverList[i]);
                // SetLose is given the slot's schedule position, taken from the round-of-8 results
                // here and computed directly in the branch below.
                this.servers[i].SetLose(resultList[i]);
            }
        }
        else
        {
            // Integer division: 32 finalists give 4 pages. A count that isn't a multiple of 8
            // drops the remainder.
            this.totolPage = CrossWarM.GetFinalServerNum() / 8;
            LPCValue schedule = CrossWarM.GetFinalSchedule();

            for (int i = 0; i < PAGE_SIZE; i++)
            {
                // Page 2, slot 3 reads schedule entry 8 * 2 + 3 = 19.
                string server = schedule.AsArray[PAGE_SIZE * this.page + i].AsString;
                this.servers[i].SetServer(server);
                this.servers[i].SetLose(PAGE_SIZE * this.page + i);
            }
        }

        this.pageLabel.text = string.Format(L.CrossWarFinalMatch_7,
            this.page + 1,
            this.totolPage
        );

        this.ShowLines();
    }

    private void ShowLines()
    {
        List<int> results = this.GetFinalResult();

        for (int i = 0; i < this.lines.Count; i++)
        {
            FinalMatchLine fml = this.lines[i];
            if (i >= results.Count)
            {
                fml.SetResult(0);
            }
            else
            {
                fml.SetResult(results[i]);
            }
        }
    }

    /// <summary>
    /// Builds one value per line, where 0 means undecided, -1 means the upper or first entrant of
    /// that pairing advanced, and 1 means the lower or second advanced.
    /// </summary>
    private List<int> GetFinalResult()
    {
        List<int> results = new List<int>();
        for (int i = 0; i < this.lines.Count; i++)
        {
            results.Add(0);
        }

        List<int> servers = CrossWarM.GetFinalServer(PAGE_SIZE);

        for (int i = 0; i < PAGE_SIZE; i++)
        {
            // The slot's global schedule position. In the last-four stage it comes from the
            // round-of-8 list instead.
            int child = this.page * PAGE_SIZE + i;

            if (CrossWarM.IsLastFourMatch())
            {
                child = servers[i];
            }

            // GetFinalServer(n) is treated as the set of positions still in when n remain. With
            // totolPage 4, that is 16 after this page's first round.
            List<int> finalList = CrossWarM.GetFinalServer(this.totolPage * PAGE_SIZE / 2);
            if (finalList.Contains(child))
            {
                // Slots 2k and 2k+1 share first-round line k, and the even slot is the upper side.
                if (i % 2 == 0)
                {
                    results[i / 2] = -1;
                }
                else
                {
                    results[i / 2] = 1;
                }
            }
            else
            {
                // A slot that didn't survive this round can't set the later lines, so the loop
                // moves to the next slot.
                continue;
            }

            finalList = CrossWarM.GetFinalServer(this.totolPage * PAGE_SIZE / 4);
            if (finalList.Contains(child))
            {
                if (i % 4 < 2)
                {
                    results[4 + i / 4] = -1;
                }
                else
                {
                    results[4 + i / 4] = 1;
                }
            }
            else
            {
                continue;
            }

            finalList = CrossWarM.GetFinalServer(this.totolPage * PAGE_SIZE / 8);
            if (finalList.Contains(child))
            {
                if (i % 8 < 4)
                {
                    results[6] = -1;
                }
                else
                {
                    results[6] = 1;
                }
            }
        }

        return results;
    }
}
