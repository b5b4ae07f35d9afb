/*
 * Puts a random localized loading tip into tipText.
 */
using UnityEngine;

public class LoadingTip : MonoBehaviour {
    public UILabel tipText;
    public int tipCount = 24; // 提示个数  
	
	// 设置提示 
	public void SetupLoadingTip()
	{
		// Random.Range with ints leaves out the max, so tipCount 24 picks LOADING_TIP1 to
		// LOADING_TIP23.
		int index = Random.Range(1, tipCount);
        string txt = L.@_("LOADING_TIP" + index);
		tipText.text = txt;
	}
}
