/*
 * Knockout-stage team slot. SetData stores a team record, and UpdateData looks for a bettable
 * match in the schedule and caches that match's id, opponent, date and payout multiplier. The
 * highlight, the ready and bet markers and the shared info panel are then driven from those cached
 * fields. The static selectedItem is shared by all slots, so selecting one clears the previous
 * slot's highlight. The bet button state is recomputed from WorldCupM bet info each time a slot is
 * selected.
 */
using UnityEngine;
using System;
using Logic;
using Logic.LPC;
using System.Globalization;

public class WorldCupFinalMatchTeam : MonoBehaviour
{
    private UILabel nameLabel;
    public bool isReady = false;
    private GameObject gameble;
    public LPCValue data;
    private GameObject selectedOb = null;
    private GameObject readyOb = null;
    public static WorldCupFinalMatchTeam selectedItem = null;
    private int vsTeamID;
    public double price;
    private DateTime vsTime;
    public int scheduleID = -1;

    /// <summary>
    /// Child lookups are cached on the first call. Markers are hidden and isReady/scheduleID are
    /// reset before UpdateData, so a slot reused for another team does not keep the old team's
    /// match state.
    /// </summary>
    public void SetData(LPCValue v)
    {
        if(nameLabel == null)
        {
            nameLabel = U3DUtil.FindChild(gameObject, "NameLabel").GetComponent<UILabel>();
        }
        if(gameble == null)
        {
            gameble = U3DUtil.FindChildDeep(gameObject, "Gameble");
        }
        gameble.SetActive(false);
        if(readyOb == null)
        {
            readyOb = U3DUtil.FindChildDeep(gameObject, "Ready");
        }
        readyOb.SetActive(false);

        if(selectedOb == null)
        {
            selectedOb = U3DUtil.FindChild(gameObject, "Selected");
        }
        selectedOb.SetActive(false);

        isReady = false;
        scheduleID = -1;

        data = v;
        UpdateData();
    }

    public void UpdateData()
    {
        nameLabel.text = data.AsMapping["name"].AsString;
        SetTeamData();
        // The ready marker needs both a bettable match and an open betting window.
        readyOb.SetActive(isReady && WorldCupM.IsBetTime());
        if(isReady)
        {
            nameLabel.text = "[ffc75a]" + data.AsMapping["name"].AsString;
        }
        SetGameble();
    }

    /// <summary>
    /// Stages are searched from finals down to 16into8, and the first stage holding a bettable
    /// match for this team wins. While the object is inactive nothing is searched, and isReady
    /// stays as SetData left it.
    /// </summary>
    public void SetTeamData()
    {
		if (!gameObject.activeInHierarchy)
		{
			return;
		}

		var t = WorldCupM.worldCupAllRecord.AsMapping["schedule_info"].AsMapping;
		if (t.ContainsKey("finals") && FindScheduleInfo(t["finals"]))
        {
            return;
        }
        if (t.ContainsKey("semifinals") && FindScheduleInfo(t["semifinals"]))
        {
            return;
        }
        if (t.ContainsKey("8into4") && FindScheduleInfo(t["8into4"]))
        {
            return;
        }
        if (t.ContainsKey("16into8") && FindScheduleInfo(t["16into8"]))
        {
            return;
        }
    }

    bool FindScheduleInfo(LPCValue para)
    {
        // The team id is read before the null check, so data must already be set when this runs.
        int id = data.AsMapping["id"].AsInt;

        if(para == null)
        {
            return false;
        }
        foreach (var v in para.AsArray.Values)
        {
            // Only the first bettable match is used; matches where the team plays but can_bet is
            // not 1 are skipped.
            if (v.AsMapping["team2"].AsInt == id || v.AsMapping["team1"].AsInt == id)
            {
                if(v.AsMapping["can_bet"].AsInt == 1)
                {
                    isReady = true;
                    scheduleID = v.AsMapping["id"].AsInt;
                    // If the date string does not match yyyyMMdd, TryParseExact leaves vsTime at
                    // DateTime.MinValue, so the info panel would show month 1, day 1.
                    DateTime.TryParseExact(v.AsMapping["date"].AsString, "yyyyMMdd", CultureInfo.CurrentCulture, DateTimeStyles.None, out vsTime);

                    if (v.AsMapping["team2"].AsInt == id)
                    {
                        vsTeamID = v.AsMapping["team1"].AsInt;
                        // As team2 the team's own price field is price3, and as team1 it is
                        // price1; price2 is passed in both cases. The formula result is in
                        // thousandths, so 1500 becomes a multiplier of 1.5.
                        int mePrice = ScriptM.Formula<int>("CALC_WORLD_CUP_PRICE", v.AsMapping["price3"].AsInt, v.AsMapping["price2"].AsInt);
                        price = mePrice / 1000.0;
                    }
                    else
                    {
                        vsTeamID = v.AsMapping["team2"].AsInt;
                        int mePrice = ScriptM.Formula<int>("CALC_WORLD_CUP_PRICE", v.AsMapping["price1"].AsInt, v.AsMapping["price2"].AsInt);
                        price = mePrice / 1000.0;
                    }

                    return true;
                }
            }
        }

        return false;
    }

    void OnClick()
    {
        if (selectedItem != null)
        {
            selectedItem.SetSelected(false);
        }
        SetSelected(true);
    }

    /// <summary>
    /// Passing false only hides this slot's highlight, and selectedItem keeps pointing at it until
    /// another slot is selected.
    /// </summary>
    public void SetSelected(bool selected)
    {
        if (selected)
        {
            if (selectedItem != null)
            {
                selectedItem.SetSelected(false);
            }
            selectedItem = this;
            ShowTeamInfo();
            // Button 1 is enabled only when this team has a bettable match, no bet is recorded yet
            // for that schedule id, and betting is open; otherwise it is disabled.
            if(isReady && !WorldCupM.worldCupBetInfo.AsMapping["bet_info"].AsMapping.ContainsKey(scheduleID) && WorldCupM.IsBetTime())
            {
                WorldCupFightUI.singleton.infoPanel.EnableButton(1, true, false);
            }
            else
            {
                WorldCupFightUI.singleton.infoPanel.EnableButton(1, false, true);
            }
        }

        selectedOb.SetActive(selected);
    }

    public void SetGameble()
    {
		if (!gameObject.activeInHierarchy)
		{
			return;
		}

		gameble.SetActive(false);
        if(isReady)
        {
            if(!WorldCupM.worldCupBetInfo.AsMapping["bet_info"].AsMapping.ContainsKey(scheduleID))
            {
                return;
            }
            // bet_info maps a schedule id to the team id bet on, so the marker shows only on the
            // chosen side. For example, bet_info {12: 5} lights team 5's slot for match 12 but not
            // its opponent's.
            if(WorldCupM.worldCupBetInfo.AsMapping["bet_info"].AsMapping[scheduleID].AsInt != data.AsMapping["id"].AsInt)
            {
                return;
            }
            gameble.SetActive(true);
        }
    }

    void ShowTeamInfo()
    {
        string title;
        string teamInfo;
        string vs;

        if(isReady)
        {
            title = "[ffc75a]" + string.Format(L.WorldCupRecord_4, data.AsMapping["name"].AsString, price);
            teamInfo = "[d9d9d9]" + string.Format(L.WorldCupRecord_5, data.AsMapping["extra_data"].AsString);
            // The opponent's name is looked up in worldCupTeam by the cached vsTeamID, and the
            // month and day come from the parsed match date.
            vs = "[d9d9d9]" + string.Format(L.WorldCupRecord_6, WorldCupM.worldCupTeam.AsMapping[vsTeamID].AsMapping["name"].AsString, vsTime.Month, vsTime.Day);
        }
        else
        {
            title = "[ffc75a]" + data.AsMapping["name"].AsString;
            teamInfo = "[d9d9d9]" + string.Format(L.WorldCupRecord_5, data.AsMapping["extra_data"].AsString);
            vs = string.Empty;
        }
        WorldCupFightUI.singleton.infoPanel.UpdateText(title + "\n\n" + teamInfo+ "\n" + vs);
    }
}
