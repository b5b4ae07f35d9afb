/*
 * Displays one match record from the war history, given as a four-element array: server A, server
 * B, a winner code and a status code for A. Anything else hides every part of the entry. Valid
 * data is mapped to a display order and a set of status flags, which are passed to SetStatus.
 * SetStatus then sets the server names, the status markers and the second flag's sprite.
 */
using UnityEngine;
using Logic;
using Logic.LPC;

public class CrossWarRecordItem : MonoBehaviour
{
    public UILabel winTeam;
    public UISprite winFlag;
    public UILabel lostTeam;
    public UISprite lostFlag;
    public GameObject winStatus;
    public GameObject lostStatus;
    public GameObject fightStatus;
    public GameObject outStatus;
    public UILabel VSFlag;
    public LPCValue data;
    public void SetData(LPCValue data)
    {
        // Only an array of exactly four elements counts as a record; when hiding, the previously
        // stored data field is left unchanged.
        if (data==null||!data.IsArray || data.AsArray.Count != 4)
        {
            if (VSFlag != null)
            {
                VSFlag.gameObject.SetActive(false);
            }
            if (winFlag != null)
            {
                winFlag.gameObject.SetActive(false);
            }
            if (lostFlag != null)
            {
                lostFlag.gameObject.SetActive(false);
            }
            if (winTeam != null)
            {
                winTeam.gameObject.SetActive(false);
            }
            if (lostTeam != null)
            {
                lostTeam.gameObject.SetActive(false);
            }
            if (winStatus != null)
            {
                winStatus.SetActive(false);
            }
            if (lostStatus != null)
            {
                lostStatus.SetActive(false);
            }
            if (outStatus != null)
            {
                outStatus.SetActive(false);
            }
            if (fightStatus != null)
            {
                fightStatus.SetActive(false);
            }
        }
        else
        {
            this.data = data;
            var campA = data.AsArray[0].AsString;
            var campB = data.AsArray[1].AsString;
            var winner = data.AsArray[2].AsInt;
            var campAStatus = data.AsArray[3].AsInt;
            // Winner 1 puts A in the first slot and winner 2 swaps so B is shown first; status 0
            // lights the lost marker and status 1 lights the out marker.
            if (winner == 1)
            {
                if (campAStatus == 0)
                {
                    SetStatus(campA, campB,true, true, false, false);
                }
                else if (campAStatus == 1)
                {
                    SetStatus(campA, campB, true, false, false, true);
                }
            }
            else if (winner == 2)
            {
                if (campAStatus == 0)
                {
                    SetStatus(campB, campA,true, true, false, false);
                }
                else if (campAStatus == 1)
                {
                    SetStatus(campB, campA, true, false, false, true);
                }
            }
            else if (winner == 0)
            {
                // Winner 0 is shown as a match still being fought, with A first and no win marker.
                // For other winner or status values SetStatus is not called, but the flags below
                // are still shown.
                SetStatus(campA, campB, false, false, true, false);
            }
            if (VSFlag != null)
            {
                VSFlag.gameObject.SetActive(true);
            }
            if (winFlag != null)
            {
                winFlag.gameObject.SetActive(true);
            }
            if (lostFlag != null)
            {
                lostFlag.gameObject.SetActive(true);
            }
        }
    }
    void SetStatus(string campA,string campB, bool showWin, bool showLost, bool showFight, bool showOut)
    {
        if (winTeam != null)
        {
            // The first server's name color depends on showWin, so an ongoing match shows both
            // names in the same color.
            winTeam.text = (showWin ? "[df624d]" : "[ffc75a]") + CrossWarM.GetServerName(campA);
            winTeam.gameObject.SetActive(true);
        }
        if (lostTeam != null)
        {
            lostTeam.text = "[ffc75a]" + CrossWarM.GetServerName(campB);
            lostTeam.gameObject.SetActive(true);
        }
        if (winStatus != null)
        {
            winStatus.SetActive(showWin);
        }
        if (fightStatus != null)
        {
            fightStatus.SetActive(showFight);
        }
        if (lostStatus != null)
        {
            lostStatus.SetActive(showLost);
        }
        if (outStatus != null)
        {
            outStatus.SetActive(showOut);
        }
        if (lostFlag != null)
        {
            // While a match is being fought the second flag uses the Win sprite; otherwise it uses
            // Lost.
            lostFlag.spriteName = showFight ? "Win" : "Lost";
        }
    }
}
