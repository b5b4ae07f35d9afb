/*
 * Once scheduled, finds the Hint child and shows the whole button only when rank data exists,
 * turning that child off when shown.
 */
using UnityEngine;

public class RankBtnHint : MonoBehaviour {

    GameObject hint;

    private void Awake()
    {
		Scheduler.Call (() => {
	    	hint = U3DUtil.FindChild(this.gameObject, "Hint");
        	SetActive (Logic.RankM.hasRankData);
		});
    }

	void SetActive(bool active)
	{
		if (active)
		{
			this.gameObject.SetActive(true);
			if(hint != null)hint.SetActive(false);
		}
		else
		{
			this.gameObject.SetActive(false);
		}

	}
}
