using UnityEngine;
using System.Collections;

/// <summary>
/// Counts a money reward up in the "icon/value" label over about two seconds and sets bEnd when
/// done, or at once for an amount of zero or less.
/// </summary>
public class CombatMoneyBonus : MonoBehaviour {
	public bool bEnd = false;
	public void Draw(int money)
	{
		if (money<=0){
			bEnd = true;
			return;
		}
		Coroutine.DispatchService(_Play(money),gameObject,delegate {
			bEnd = true;
		});
	}
	
	IEnumerator _Play(int money)
	{
		int currMoney = 1;
		float process = 2.0f/Time.deltaTime;
		int addValue = Mathf.CeilToInt(money/process);
		if (addValue<1) addValue = 1;
		StyledText st = U3DUtil.FindChild(gameObject,"icon/value").GetComponent<StyledText>();
		while (currMoney<=money)
		{
			st.refreshText("#3"+currMoney.ToString()+"G");
			currMoney += addValue;
			yield return null;
		}
		// The last step can skip past the total, so the exact amount is written at the end.
		st.refreshText("#3"+money.ToString()+"G");
		bEnd = true;
	}
}
