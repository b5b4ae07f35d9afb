/*
 * Group-stage team row. SetData stores a team record or hides the row on null, and UpdateData
 * fills the name and score. It then looks for a bettable match among the team's group matches in
 * WorldCupM.worldCupRecord and caches its schedule id, opponent, date and payout multiplier.
 * SetReady, SetBetIcon and the info panel read those cached fields. The static selectedItem,
 * shared by every row, is the team WorldCupGroup's bet button acts on.
 */
using UnityEngine;
using System;
using System.Globalization;
using Logic;
using Logic.LPC;

public class WorldCupGroupItem : MonoBehaviour
{
    private UILabel nameLabel;
    private UILabel markLabel;
    private GameObject selectedOb = null;
    private GameObject readyLabel = null;
    private GameObject betIcon = null;

    public static WorldCupGroupItem selectedItem = null;
    private int vsTeamID;
    public LPCValue data;
    public double price;
    private DateTime vsTime;
    public bool isReady = false;
    public int scheduleID = -1;

    /// <summary>
    /// Child references are cached on first use, and the markers are hidden before the null check
    /// so an emptied row hides cleanly.
    /// </summary>
    public void SetData(LPCValue v)
    {
        if(nameLabel == null)
        {
            nameLabel = U3DUtil.FindChild(gameObject, "NameLabel").GetComponent<UILabel>();
        }
        if(markLabel == null)
        {
            markLabel = U3DUtil.FindChild(gameObject, "MarkLabel").GetComponent<UILabel>();
        }
        if(readyLabel == null)
        {
            readyLabel = U3DUtil.FindChildDeep(gameObject, "readyLabel");
        }
        readyLabel.SetActive(false);
        if(selectedOb == null)
        {
            selectedOb = U3DUtil.FindChild(gameObject, "Selected");
        }
        if(betIcon == null)
        {
            betIcon = U3DUtil.FindChildDeep(gameObject, "betIcon");
        }
        betIcon.SetActive(false);

        if(v == null)
        {
            // A null record returns before data, isReady and scheduleID are reset, so they keep
            // the last team's values.
            gameObject.SetActive(false);
            return;
        }

        isReady = false;
        scheduleID = -1;
        data = v;
        // The row is activated before UpdateData because SetTeamData, SetReady and SetBetIcon all
        // return early while the object is inactive in the hierarchy.
        gameObject.SetActive(true);
        UpdateData();
    }

    public void UpdateData()
    {
        nameLabel.text = data.AsMapping["name"].AsString;
        markLabel.text = data.AsMapping["score"].AsString;
        SetTeamData();
        SetReady();
        SetBetIcon();
    }

    void OnClick()
    {
        if(selectedItem != null)
        {
            selectedItem.SetSelected(false);
        }
        SetSelected(true);
    }

    public void SetTeamData()
    {
		if (!gameObject.activeInHierarchy)
		{
			return;
		}

		// Matches are found under the team's grouping key, and a team whose group has no record
		// entry keeps isReady false.
		string 分组 = data.AsMapping["grouping"].AsString;
        if(!WorldCupM.worldCupRecord.AsMapping.ContainsKey(分组))
        {
            return;
        }

        int id = data.AsMapping["id"].AsInt;

        for (int i = 0; i < WorldCupM.worldCupRecord.AsMapping[分组].AsArray.Count; ++i )
        {
            var v = WorldCupM.worldCupRecord.AsMapping[分组].AsArray[i];
            if(v.AsMapping["team2"].AsInt == id || v.AsMapping["team1"].AsInt == id)
            {
                // The loop stops at the first bettable match involving this team.
                if (v.AsMapping["can_bet"].AsInt == 1)
                {
                    isReady = true;
                    scheduleID = v.AsMapping["id"].AsInt;
                    // If parsing fails, vsTime is left at DateTime.MinValue.
                    DateTime.TryParseExact(v.AsMapping["date"].AsString, "yyyyMMdd", CultureInfo.CurrentCulture, DateTimeStyles.None, out vsTime);
                    if(v.AsMapping["team2"].AsInt == id)
                    {
                        vsTeamID = v.AsMapping["team1"].AsInt;
                        // As team2 the team's own price is price3, and as team1 it is price1, both
                        // passed with price2. The formula result is in thousandths, so 1250
                        // becomes 1.25, and this multiplier scales the payouts in WorldCupGroup's
                        // confirm dialog.
                        int mePrice = ScriptM.Formula<int>("CALC_WORLD_CUP_PRICE", v.AsMapping["price3"].AsInt, v.AsMapping["price2"].AsInt);
                        price = mePrice / 1000.0;
                    }
                    else
                    {
                        vsTeamID = v.AsMapping["team2"].AsInt;
                        int mePrice = ScriptM.Formula<int>("CALC_WORLD_CUP_PRICE", v.AsMapping["price1"].AsInt, v.AsMapping["price2"].AsInt);
                        price = mePrice / 1000.0;
                    }
                    break;
                }
            }
        }
    }

    public void SetReady()
    {
		if (!gameObject.activeInHierarchy)
		{
			return;
		}

		// The ready label needs a bettable match and an open betting window.
		readyLabel.SetActive(isReady && WorldCupM.IsBetTime());
        if(isReady)
        {
            nameLabel.text = "[ffc75a]" + data.AsMapping["name"].AsString;
        }
    }

    public void SetBetIcon()
    {
		if (!gameObject.activeInHierarchy)
		{
			return;
		}

		betIcon.SetActive(false);
        if(isReady)
        {
            if(!WorldCupM.worldCupBetInfo.AsMapping["bet_info"].AsMapping.ContainsKey(scheduleID))
            {
                return;
            }
            // bet_info maps a schedule id to the chosen team id, so the icon appears only on the
            // side bet on. For example, bet_info {20: 4} marks team 4 but not its opponent in
            // match 20.
            if(WorldCupM.worldCupBetInfo.AsMapping["bet_info"].AsMapping[scheduleID].AsInt != data.AsMapping["id"].AsInt)
            {
                return;
            }
            betIcon.SetActive(true);
        }
    }

    /// <summary>
    /// Only true updates selectedItem, runs ShowTeamInfo and sets button 1; false just hides this
    /// row's highlight.
    /// </summary>
    public void SetSelected(bool selected)
    {
        if (selected)
        {
            if(selectedItem != null)
            {
                selectedItem.SetSelected(false);
            }
            selectedItem = this;
            ShowTeamInfo();
            // Button 1 is enabled only if betting is open, this team has a bettable match and
            // nothing has been bet yet on that match.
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

    void ShowTeamInfo()
    {
        string title;
        string teamInfo;
        string vs;

        if (isReady)
        {
            title = "[ffc75a]" +  string.Format(L.WorldCupRecord_4, data.AsMapping["name"].AsString, price);
            teamInfo = "[d9d9d9]" + string.Format(L.WorldCupRecord_5, data.AsMapping["extra_data"].AsString);
            // The opponent name is looked up by vsTeamID, and the date shows the month and day of
            // the parsed match date.
            vs = "[d9d9d9]" + string.Format(L.WorldCupRecord_6, WorldCupM.worldCupTeam.AsMapping[vsTeamID].AsMapping["name"].AsString, vsTime.Month, vsTime.Day);
        }
        else
        {
            title = "[ffc75a]" + data.AsMapping["name"].AsString;
            teamInfo = "[d9d9d9]" + string.Format(L.WorldCupRecord_5, data.AsMapping["extra_data"].AsString);
            vs = string.Empty;
        }
        WorldCupFightUI.singleton.infoPanel.UpdateText(title + "\n\n" + teamInfo + "\n" + vs);
    }
}
