/*
 * Lights the hint with an effect when any of five other hint types reports isShow, checking once
 * after Start; isConditionOk runs the same test without touching the UI.
 */
using UnityEngine;

public class TransportHint : MonoBehaviour {

	public GameObject hint;

	public static bool isShow = false;

	void Start()
	{
		Scheduler.Call (() => {
			CheckHints ();
		});
	}

	public void CheckHints()
	{
		if(BankBtnHint.isShow ||
			PetRecruitBtnHint.isShow ||
			MysticalShopHint.isShow ||
			ArenaBtnHint.isShow ||
			EvocationBtnHint.isShow)
		{
			isShow = true;
			hint.SetActive(true);
            EffectHintTool.Get(hint).Play("EffectPrefabs/ef_ui_012");
		}
		else
		{
			isShow = false;
			hint.SetActive(false);
		}
	}

	public bool isConditionOk()
	{
		if(BankBtnHint.isShow ||
			PetRecruitBtnHint.isShow ||
			MysticalShopHint.isShow ||
			ArenaBtnHint.isShow ||
			EvocationBtnHint.isShow)
		{
            return true;
		}
		return false;
	}

	/// <summary>
	/// Hides the hint but leaves isShow unchanged.
	/// </summary>
	public void ForceUnActive()
	{
        if (hint != null)
        {
            hint.SetActive(false);
        }
	}
}
