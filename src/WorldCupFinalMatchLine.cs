/*
 * Draws one knockout bracket connector. Given two team ids, it asks WorldCupM for the winner and
 * shows the left line when the first team won and the right line otherwise. When the result is
 * unknown it shows neither line and uses the other point sprite.
 */
using UnityEngine;
using Logic;
using Logic.LPC;

public class WorldCupFinalMatchLine : MonoBehaviour
{
    private GameObject leftLine;
    private GameObject rightLine;

    public int resultID;
    private UISprite point;

    void Awake()
    {
        leftLine = U3DUtil.FindChild(gameObject, "Left");
        rightLine = U3DUtil.FindChild(gameObject, "Right");
        point = U3DUtil.FindChild(gameObject, "Point").GetComponent<UISprite>();
    }

    public void SetResult(int team1, int team2)
    {
        // A -1 id means the slot has no team yet, so resultID becomes -1 and callers treat the
        // match as undecided.
        if (team1 == -1 || team2 == -1)
        {
            resultID = -1;
            point.spriteName = "维护";
            leftLine.SetActive(false);
            rightLine.SetActive(false);
            return;
        }

        resultID = WorldCupM.GetWorldCupKnockoutResult(team1, team2);
        if(resultID == -1)
        {
            point.spriteName = "维护";
            leftLine.SetActive(false);
            rightLine.SetActive(false);
        }
        else if(resultID == team1)
        {
            point.spriteName = "空闲";
            leftLine.SetActive(true);
            rightLine.SetActive(false);
        }
        else
        {
            point.spriteName = "空闲";
            leftLine.SetActive(false);
            rightLine.SetActive(true);
        }
    }
}
