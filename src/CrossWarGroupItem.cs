/*
 * Shows one server's entry in a cross-server war group. SetData fills the name and member list
 * from a mapping, then UpdateData derives the status text, champion icon, graying and view marker
 * from the loss count and champion state kept by CrossWarM. Clicking an entry makes it the one
 * selected entry through the shared static selectedItem. Selecting also pushes a win/loss summary
 * and member lines to the CrossWar info panel and refreshes the group buttons.
 */
using UnityEngine;
using System.Collections.Generic;
using Logic;
using Logic.LPC;

public class CrossWarGroupItem : MonoBehaviour
{
    UILabel nameLable;
    UILabel markLabel;

    GameObject selectedOb;
    GameObject viewLabel;
    GameObject champion;
    /// <summary>
    /// Shared by all entries so that selecting one can clear the previous one; it stays null until
    /// the first selection.
    /// </summary>
    public static CrossWarGroupItem selectedItem;

    public string serverName;
    LPCValue members;

    void Awake()
    {
        nameLable = U3DUtil.FindChild(gameObject, "NameLabel").GetComponent<UILabel>();
        markLabel = U3DUtil.FindChild(gameObject, "MarkLabel").GetComponent<UILabel>();
        viewLabel = U3DUtil.FindChildDeep(gameObject, "ViewLabel");
        selectedOb = U3DUtil.FindChild(gameObject, "Selected");
        champion = U3DUtil.FindChildDeep(gameObject, "Champion");
        champion.SetActive(false);
        viewLabel.SetActive(false);
    }
    public void SetData(string name, LPCValue v)
    {
        // A null mapping or an empty name hides the entry and leaves serverName and members as
        // they were.
        if (v == null || string.IsNullOrEmpty(name))
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);
        serverName = name;
        members = v.AsMapping["members"];
        // The player's own server gets a color prefix on its name.
        if (name == CrossWarM.GetMyDist())
        {
            nameLable.text = "[ffc75a]" + v.AsMapping["name"].AsString;
        }
        else
        {
            nameLable.text = v.AsMapping["name"].AsString;
        }
        UpdateData();
    }
    public void UpdateData()
    {
        var lose = CrossWarM.GetServerLose(serverName);
        if (markLabel != null)
        {
            // Champion state takes priority over the loss count; otherwise two or more losses,
            // exactly one, and zero each pick a different text, so lose 1 shows CrossWarGroup_5.
            if (CrossWarM.IsGroupChampion(serverName))
            {
                markLabel.text = string.Format("[ffc75a]" + L.CrossWarGroup_3);
            }
            else if (lose >= 2)
            {
                markLabel.text = "[8e8e8e]" + L.CrossWarGroup_4;
            }
            else if (lose == 1)
            {
                markLabel.text = string.Format("[ffc75a]" + L.CrossWarGroup_5);
            }
            else
            {
                markLabel.text = string.Format("[ffc75a]" + L.CrossWarGroup_6);
            }
        }
        if (champion != null)
        {
            if (serverName == CrossWarM.GetLastChampion())
            {
                champion.SetActive(true);
            }
            else
            {
                champion.SetActive(false);
            }
        }
        // Grays out servers with two or more losses unless they are group champion: lose 3 and not
        // champion grays the entry, lose 3 and champion leaves it normal.
        if (CrossWarM.GetServerLose(serverName) >= 2 && !CrossWarM.IsGroupChampion(serverName))
        {
            GrayCtr.StartGray(gameObject);
        }
        else
        {
            GrayCtr.StopGray(gameObject);
        }
        SetView();
    }
    void OnClick()
    {
        CrossWar.singleton.isChat = false;
        SetSelected(true);
    }
    public void SetView()
    {
        // An inactive entry keeps its view label in whatever state it had.
        if (!gameObject.activeInHierarchy)
        {
            return;
        }
        if (serverName == CrossWarM.GetCrossLookOn())
        {
            viewLabel.SetActive(true);
        }
        else
        {
            viewLabel.SetActive(false);
        }
    }
    public void SetSelected(bool selected)
    {
        if (selected)
        {
            // Deselecting the previous entry first keeps only one Selected marker lit; reselecting
            // the same entry clears its own marker and then turns it back on below.
            if (CrossWarGroupItem.selectedItem != null)
            {
                CrossWarGroupItem.selectedItem.SetSelected(false);
            }
            CrossWarGroupItem.selectedItem = this;
            ShowServerInfo();
            CrossWarGroup.singleton.InitButtons();
        }
        selectedOb.SetActive(selected);
    }
    void ShowServerInfo()
    {
        var win = CrossWarM.GetServerWin(serverName);
        var lose = CrossWarM.GetServerLose(serverName);
        List<string> logs = new List<string>();
        logs.Add(string.Format("[ffc75a]"+L.CrossWarGroup_7,win,lose));
        logs.Add(string.Empty);
        // The first line is the win/loss count, then a blank line, then one line per member built
        // from name, level, style text and arena score; members comes from the last SetData.
        for (int i = 0; i < members.AsArray.Count; i++)
        {
            var v = members.AsArray[i].AsMapping;
            logs.Add(string.Format(L.CrossWarGroup_8, v["name"].AsString, v["level"].AsInt, PlayerStyle.DescCN(v["style"].AsInt), v["arena_score"].AsInt));
        }
        CrossWar.singleton.ShowInfo(logs);
    }
}
