/*
 * Shows the world cup knockout bracket: eight team cards and seven result lines per page, with two
 * pages when sixteen teams remain, plus a bet button on WorldCupFightUI's shared info panel.
 * Awake, in a scheduled callback, hides the panel during the group stage, sets the titles and page
 * count, attaches the team and line components, draws the current page and hooks
 * MSG_WORLD_CUP_BET_INFO to refresh each team's bet state. Team records come from
 * WorldCupM.worldCupTeamRecord, eight per page, and line results are built from the teams on
 * display.
 */
using System.Collections.Generic;
using Logic;
using Logic.LPC;
using UnityEngine;

public class WorldCupFinalMatch : MonoBehaviour
{
    public Texture gameTex;
    public Texture gemTex;

    public UILabel title;
    public UILabel round;
    public UILabel pageLabel;

    public GameObject win1;
    public GameObject win2;

    public GameObject teamParent;
    List<WorldCupFinalMatchTeam> items;
    public GameObject linesParent;
    List<WorldCupFinalMatchLine> lines;

    public GameObject pageUp;
    public GameObject pageDown;

    int pageIndex = 0;
    /// <summary>
    /// Two pages for the 16-into-8 round and one for later rounds; Awake sets the value.
    /// </summary>
    int totalPage = 2;

    void Awake()
    {
        Scheduler.Call(() =>
        {
            if (WorldCupM.worldCupType == WorldCupType.IsGroup)
            {
                this.gameObject.SetActive(false);
                return;
            }

            title.text = L.WorldCupFinalMatch_5;
            SetRoundText();

            // Only the 16-into-8 round has a second page and uses win1; later rounds use win2.
            if (WorldCupM.worldCupType != WorldCupType.Is16Into8)
            {
                totalPage = 1;
                win1.SetActive(false);
                win2.SetActive(true);
                win2.GetComponentInChildren<UILabel>().text = "[ffc75a]" + L.WorldCupFinalMatch_6;
            }
            else
            {
                totalPage = 2;
                win1.SetActive(true);
                win2.SetActive(false);
                win1.GetComponentInChildren<UILabel>().text = "[ffc75a]" + L.WorldCupFinalMatch_7;
            }

            pageUp.GetComponent<CButton>().ClickHandler += PageUp;
            pageDown.GetComponent<CButton>().ClickHandler += PageDown;

            InitButtons();
            InitServers();
            ShowTeams();
            // The hook key is the instance ID, which matches the removal in OnDestroy.
            MsgM.RegisterDoneHook("MSG_WORLD_CUP_BET_INFO", this.gameObject.GetInstanceID().ToString(), UpdateBetOn);
        });
    }

    private void SetRoundText()
    {
        switch(WorldCupM.worldCupType)
        {
            case WorldCupType.Is16Into8:
                round.text = L.WorldCupFinalMatch_1;
                break;

            case WorldCupType.Is8Into4:
                round.text = L.WorldCupFinalMatch_2;
                break;

            case WorldCupType.IsSemifinals:
                round.text = L.WorldCupFinalMatch_3;
                break;

            case WorldCupType.IsFinals:
                round.text = L.WorldCupFinalMatch_4;
                break;
        }
    }
    
    void OnDestroy() 
    {
        Scheduler.Call(() =>
       {
           MsgM.RemoveDoneHook("MSG_WORLD_CUP_BET_INFO", this.gameObject.GetInstanceID().ToString());
       });
    }

    void OnDisable()
    {
        // Leaving the panel clears the static FinalMatchServer selection, so it does not stay
        // highlighted.
        if(FinalMatchServer.selectedItem != null)
        {
            FinalMatchServer.selectedItem.SetSelected(false);
        }
        FinalMatchServer.selectedItem = null;
    }

    #region 游戏竞猜
    void UpdateBetOn(string cmd, LPCValue para)
    {
        foreach(WorldCupFinalMatchTeam item in items)
        {
            item.SetGameble();
        }
    }

    public void InitButtons()
    {
        WorldCupFightUI.singleton.ClearButton();
        // rest is the stage's enum value minus one and indexes the bet description array; each
        // entry holds gem, money and other.
        int rest = (int)WorldCupM.worldCupType - 1;
        LPCValue finalGameBetOn = WorldCupM.GetBetOnDesc();

        // The bet handler ignores clicks when no team is selected. The dialog shows the gem cost,
        // the team name, and money and other scaled by the team's price and truncated to int:
        // money 1000 at price 1.5 shows 1500.
        WorldCupFightUI.singleton.infoPanel.AddButton(gameTex, (int index) => 
        {
            if(WorldCupFinalMatchTeam.selectedItem == null)
            {
                return;
            }

            MenuFactory.ShowBoolDialog(string.Format(L.WorldCUpFight_5,
                finalGameBetOn.AsArray[rest].AsMapping["gem"].AsInt,
                WorldCupFinalMatchTeam.selectedItem.data.AsMapping["name"].AsString,
                (int)((float)finalGameBetOn.AsArray[rest].AsMapping["money"].AsInt * WorldCupFinalMatchTeam.selectedItem.price),
                (int)((float)finalGameBetOn.AsArray[rest].AsMapping["other"].AsInt * WorldCupFinalMatchTeam.selectedItem.price)),
                string.Empty, (GameObject dialog) =>
                {
                    // The selection is read again on confirm, so the bet goes to whichever team is
                    // selected at that moment; after sending, the bet button is disabled.
                    if(ME.user.QueryAttrib("gem") < finalGameBetOn.AsArray[rest].AsMapping["gem"].AsInt)
                    {
                        MenuFactory.ShowRechargeDialog();
                        return;
                    }

                    Operation.CmdWorldCupBet.Go(WorldCupFinalMatchTeam.selectedItem.scheduleID,
                                                WorldCupFinalMatchTeam.selectedItem.data.AsMapping["id"].AsInt);
                    WorldCupFightUI.singleton.infoPanel.EnableButton(index, false, true);
                }); 
        });

        // The bet button is slot 1, right after the return button that ClearButton adds back, and
        // it starts disabled.
        WorldCupFightUI.singleton.infoPanel.SetButtonCost(1, finalGameBetOn.AsArray[rest].AsMapping["gem"].AsInt, gemTex);
        WorldCupFightUI.singleton.infoPanel.EnableButton(1, false, true);
    }
    #endregion

    #region 战斗

    void PageUp(GameObject sender)
    {
        // PageUp moves forward and stops at the last page; PageDown moves back and stops at 0.
        if(pageIndex >= totalPage - 1)
        {
            return;
        }

        pageIndex++;
        ShowTeams();
    }

    void PageDown(GameObject sender)
    {
        if(pageIndex <= 0)
        {
            return;
        }

        pageIndex--;
        ShowTeams();
    }

    void InitServers()
    {
        items = new List<WorldCupFinalMatchTeam>();
        for(int i = 0; i < 8; i++)
        {
            WorldCupFinalMatchTeam item = U3DUtil.FindChild(teamParent, "Team" + i).AddComponent<WorldCupFinalMatchTeam>();
            items.Add(item);
        }

        lines = new List<WorldCupFinalMatchLine>();
        for(int i = 0; i < 7; i++)
        {
            WorldCupFinalMatchLine item = U3DUtil.FindChild(linesParent, "Line" + i).AddComponent<WorldCupFinalMatchLine>();
            lines.Add(item);
        }
    }

    void ShowTeams()
    {
        // The page buttons are grayed at each end of the page range.
        if(pageIndex <= 0)
        {
            GrayCtr.StartGray(pageDown);
        }
        else
        {
            GrayCtr.StopGray(pageDown);
        }

        if(pageIndex >= totalPage - 1)
        {
            GrayCtr.StartGray(pageUp);
        }
        else
        {
            GrayCtr.StopGray(pageUp);
        }

        // Page p shows records 8p to 8p+7, so page 1 shows records 8 to 15; the record array needs
        // at least that many entries.
        for(int i = 0; i < 8; i++)
        {
            items[i].SetData(WorldCupM.worldCupTeamRecord.AsArray[i + pageIndex * 8]);
        }
        pageLabel.text = string.Format(L.WorldCupFinalMatch_8, pageIndex + 1, totalPage);

        ShowLines();
    }

    void ShowLines()
    {
        for(int i = 0; i < 4; i++)
        {
            lines[i].SetResult(items[i * 2].data.AsMapping["id"].AsInt, items[i * 2 + 1].data.AsMapping["id"].AsInt);
        }

        for(int i = 4; i < 7; i++)
        {
            lines[i].SetResult(lines[(i - 4) * 2].resultID, lines[((i - 4) * 2) + 1].resultID);
        }
    }

    #endregion
}
