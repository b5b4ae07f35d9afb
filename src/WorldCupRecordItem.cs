/*
 * Fills one result row. The side with the higher score goes into the win labels and the other into
 * the lose labels, with team names looked up in WorldCupM.worldCupTeam, and null data hides the
 * row.
 */
using UnityEngine;
using Logic;
using Logic.LPC;

public class WorldCupRecordItem : MonoBehaviour
{
    public UILabel winTeam;
    public UISprite winFlag;
    public UILabel winPoint;
    public UISprite winIcon;

    public UILabel loseTeam;
    public UISprite loseFlag;
    public UILabel losePoint;
    public UISprite loseIcon;

    public UILabel VSFlag;
    public LPCValue data;

    public void SetData(LPCValue data)
    {
        if(data == null)
        {
            gameObject.SetActive(false);
        }
        else
        {
            this.data = data;

            int team1 = data.AsMapping["team1"].AsInt;
            int team2 = data.AsMapping["team2"].AsInt;
            int team1Score = data.AsMapping["team1_score"].AsInt;
            int team2Score = data.AsMapping["team2_score"].AsInt;

            // A tie puts team1 on the win side. For scores of 2 and 3, the call becomes
            // SetStatus(team2, team1, 3, 2).
            if(team1Score >= team2Score)
            {
                SetStatus(team1, team2, team1Score, team2Score);
            }
            else
            {
                SetStatus(team2, team1, team2Score, team1Score);
            }

            gameObject.SetActive(true);
        }
    }

    void SetStatus(int teamWin, int teamLose, int teamWinScore, int teamLoseScore)
    {
        // Both team ids must exist in worldCupTeam, because each name is read straight from the
        // looked-up entry.
        LPCValue infoA = WorldCupM.worldCupTeam.AsMapping[teamWin];
        winTeam.text = "[df624d]" + infoA.AsMapping["name"].AsString;
        winPoint.text = teamWinScore.ToString();

        LPCValue infoB = WorldCupM.worldCupTeam.AsMapping[teamLose];
        loseTeam.text = "[ffc75a]" + infoB.AsMapping["name"].AsString;
        losePoint.text = teamLoseScore.ToString();
    }
}
