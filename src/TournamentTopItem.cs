/*
 * Shows one row of the top-ten list. Awake finds the labels and arrow sprite by child name, and
 * SetData fills them from one array entry or blanks them for null.
 */
using UnityEngine;
using Logic;
using Logic.LPC;

public class TournamentTopItem : MonoBehaviour
{
	public UILabel	rank;
    public UILabel lastRank;
	public UILabel	nameLabel;
	public UILabel	result;
	public UISprite upIcon;

	void Awake()
	{
		rank = U3DUtil.FindChild(gameObject, "Rank").GetComponent<UILabel>();
		lastRank = U3DUtil.FindChild(gameObject, "LastRank").GetComponent<UILabel>();
		nameLabel = U3DUtil.FindChild(gameObject, "Name").GetComponent<UILabel>();
		result = U3DUtil.FindChild(gameObject, "Result").GetComponent<UILabel>();
		upIcon = U3DUtil.FindChild(gameObject, "UpIcon").GetComponent<UISprite>();
	}
	
	public void SetData(LPCValue v)
	{
		if (v == null)
		{
			rank.text = string.Empty;
			nameLabel.text = string.Empty;
			lastRank.text = string.Empty;
			result.text = string.Empty;
			upIcon.gameObject.SetActive(false);
		}
		else
		{
            // array (rank, name, won, loser, last_ranking)
			rank.text = v.AsArray[0].AsInt.ToString();
			nameLabel.text = v.AsArray[1].AsString;
			result.text = string.Format(L.TournamentTop_3, "[b6ff83]", v.AsArray[2].AsInt, "[ffc75a]", v.AsArray[3].AsInt);
            // There is no arrow when the last rank is not an int, is 0, or equals the current
            // rank. For example, rank 3 with last rank 7 shows the up arrow and "4", and rank 7
            // with last rank 3 shows the down arrow and "4".
            if (!v.AsArray[4].IsInt || v.AsArray[4].AsInt == 0 || v.AsArray[0].AsInt == v.AsArray[4].AsInt)
			{
				upIcon.gameObject.SetActive( false );
				lastRank.text = string.Empty;
			}
			else if(v.AsArray[0].AsInt < v.AsArray[4].AsInt)
			{
				upIcon.gameObject.SetActive( true );
				upIcon.spriteName = "向上箭头";							// 上升
				lastRank.text = (v.AsArray[4].AsInt - v.AsArray[0].AsInt).ToString();
			}
			else if(v.AsArray[0].AsInt > v.AsArray[4].AsInt)
			{
				upIcon.gameObject.SetActive( true );
				upIcon.spriteName = "向下箭头";							// 下降
				lastRank.text = (v.AsArray[0].AsInt - v.AsArray[4].AsInt).ToString();
			}
		}
	}
}
