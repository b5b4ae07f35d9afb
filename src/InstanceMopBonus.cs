/*
 * Shows the sweep bonus list. Show reads the attribute bonuses from the score table and moves an
 * entry whose bonus_type is one of the listed chip types to the front. It then destroys rows from
 * earlier calls and instantiates one content row per mapping entry, spaced by xDistance. Each row
 * starts at zero scale, and OnStartShow grows it after a staggered delay.
 */
using UnityEngine;
using System.Collections.Generic;
using Logic;
using Logic.LPC;

/// <summary>
/// 扫荡奖励列表
/// </summary>
public class InstanceMopBonus : MonoBehaviour {
	public InstanceMopBonusContent prefab;
	public float xDistance;
	private List<float> arrDelayTime;
	private List<GameObject> arrBonus;

	/// <summary>
	/// The four delays stagger the first rows 0.2 seconds apart.
	/// </summary>
	public InstanceMopBonus ()
	{
		xDistance = 65f;
		arrDelayTime = new List<float>();
		arrDelayTime.Add(0.2f);
		arrDelayTime.Add(0.4f);
		arrDelayTime.Add(0.6f);
		arrDelayTime.Add(0.8f);
		
		arrBonus = new List<GameObject>();
	}

	void Start ()
	{
		Scheduler.Call (delegate() {
			Show();
		});
		
	}

	public void Show ()
	{
		Dbase dbase = InstanceM.GetScore ();
		
		if (dbase.Query ("score_table/attrib_bonus/") == null) {
			return;
		}
		
		LPCArray attribBonus = dbase.Query ("score_table/attrib_bonus").AsArray;
		
		if (attribBonus == null || attribBonus.Count <= 0) {
			return;
		}
		
		List<string> bonusTypes = new List<string>();
		bonusTypes.Add("national_chip");
		bonusTypes.Add("spring_chip");
		bonusTypes.Add("christmas_chip");
		bonusTypes.Add("weekend_chip");
		bonusTypes.Add("ac_ins_chip");
		
		List<LPCValue> bonus = new List<LPCValue>();
		LPCValue needIndex = null;
		
		for (int i = 0; i < attribBonus.Count; i++) {
			LPCValue value = attribBonus[i];
			
			// If several entries match a chip type, only the last one is kept and placed first;
			// the other matches are dropped.
			if(bonusTypes.Contains(value.AsMapping["bonus_type"].AsString)) {
				needIndex = value;
			} else {
				bonus.Add(value);
			}
		}
		
		if(needIndex!=null) {
			bonus.Insert(0, needIndex);
		}
		
		// Destroys rows created by earlier Show calls before building new ones.
		for(int j=0; j<arrBonus.Count; ++j) {
			Object.DestroyObject(arrBonus[j]);
		}
		
		for (int j = 0; j < bonus.Count; j++) {
			if(bonus[j].IsMapping && bonus[j].AsMapping != null) {
				LPCMapping value = bonus[j].AsMapping;
				GameObject g_bonus = GameObjectLoader.InstantiateLayer(prefab.gameObject, gameObject.transform);
				g_bonus.SetActive(true);
				
				// Row j sits j * xDistance to the right; with 65, the third row (j = 2) is 130
				// units right.
				g_bonus.transform.localPosition = new Vector3(g_bonus.transform.localPosition.x + j * xDistance, g_bonus.transform.localPosition.y, g_bonus.transform.localPosition.z);
				
				g_bonus.GetComponent<InstanceMopBonusContent>().SetBonus(value);
				g_bonus.transform.localScale = new Vector3(0,0,1);
				
				
				// 奖励的晃动动画
				
				arrBonus.Add(g_bonus);
				// arrDelayTime holds only four delays; a fifth or later bonus uses the last one.
				iTween.CallBackLater(g_bonus, iTween.Hash("time", arrDelayTime[Mathf.Min(j, arrDelayTime.Count - 1)],"onComplete", "OnStartShow", "onCompleteTarget", this.gameObject, "onCompleteParams", g_bonus));
			
				
			}
		}
	}

	private void OnStartShow(GameObject ob)
	{
		// Grows a row from zero to 0.8 scale over 0.8 seconds with an elastic ease.
		iTween.ScaleTo(ob, iTween.Hash("scale", new Vector3(0.8f,0.8f,1.0f), "easeType", iTween.EaseType.easeOutElastic,"time",0.8f));
	}
}
