/*
 * Shows a timed summary after a charge, comparing gem count, VIP score and VIP rank before and
 * after. Show loads the prefab on first use and otherwise reuses the static instance that Awake
 * records. SetData waits until scene loading ends plus 100 ms and plays a sound. It then fills the
 * rows and starts a timer that destroys the dialog.
 */
using UnityEngine;
using System.Collections;
using Logic;
using Logic.LPC;
using System.Collections.Generic;

public class ChargeAfterUI : MonoBehaviour {

	public CButton confirmBtn;
	public List<GameObject> contents;
	public float delayTime = 5;
	
	public static ChargeAfterUI instance = null;
	public static void Show(LPCValue v)
	{
		if(instance == null)
		{
			ResourceCtr.DownLoad("prefabs/VipChargeDialog/ChargeAfter",(prefab)=>{
				GameObject root = GameObject.Find("Model");
				if(root == null || prefab == null)
					return;
				GameObjectLoader.InstantiateLayer(prefab as GameObject,root.transform);
				// The instance recorded by Awake is hidden until SetContents fills the rows and
				// reactivates it.
				instance.gameObject.SetActive(false);
				instance.SetData(v);
			},
			                 ResourceCtr.PRIORITY.HIGHT,0);
		}
		else
		{
			instance.SetData(v);
		}
	}

	void Awake () {
		Scheduler.Call(()=>{
		instance = this;
		// Kept across scene loads, so the dialog lasts until it is confirmed, selected or its
		// timer ends.
		DontDestroyOnLoad(gameObject);

		UIEventListener listener = UIEventListener.Get(gameObject);

		listener.onSelect += (go,state)=>{
			Destroy(gameObject);
		};
			confirmBtn.ClickHandler += (sender)=>{
				Destroy(gameObject);
			};
		});
	}

	public void SetData(LPCValue v)
	{
		Coroutine.DispatchService(_SetData(v),gameObject);
	}

	IEnumerator _SetData(LPCValue v)
	{
		while(SceneM.IsLoading)
			yield return null;
		yield return new WaitForMSeconds(100);
		//播放升级音效
		SoundPlay.Play(SoundPlay.GetSoundFile("level_up"),false,true);
		SetContents(v);
	}
	void SetContents(LPCValue v)
	{
		// A null value hides every row and leaves the dialog otherwise unchanged.
		if(v == null) {
			for(int i = 0;i < contents.Count; i++)
			{
				contents[i].SetActive(false);
			}
			return;
		}
		
		List<string> labels1 = new List<string>();
		// Before values are the current totals minus the charged amounts in v: 500 gems now with
		// gem 100 shows 400 to 500.
		labels1.Add((ME.user.QueryGem() - v.AsMapping["gem"].AsInt).ToString());
		labels1.Add((ME.user.dbase.Query("charge_vip/sum_score",0) - v.AsMapping["vip_score"].AsInt).ToString());
		labels1.Add("VIP" + VipM.GetUserVipRankLevel(ME.user.dbase.Query("charge_vip/sum_score",0) - v.AsMapping["vip_score"].AsInt));
		
		List<string> labels2 = new List<string>();
		labels2.Add(ME.user.QueryGem().ToString());
		labels2.Add(ME.user.dbase.Query("charge_vip/sum_score",0).ToString());
		labels2.Add("VIP" + VipM.GetUserVipRankLevel());
		
		// Rows pair by index with the three entries in each label list.
		for(int i = 0;i < contents.Count;i++)
		{
			UILabel label1 = contents[i].FindChild("LabelFrom").GetComponent<UILabel>();
			UILabel label2 = contents[i].FindChild("LabelTo").GetComponent<UILabel>();
			label1.text = labels1[i];
			label2.text = labels2[i];
			contents[i].SetActive(true);
		}
		gameObject.SetActive(true);
		Coroutine.DispatchService(OnDestory(),gameObject);
	}

	IEnumerator OnDestory()
	{
		yield return new WaitForMSeconds(1000*delayTime);
		Destroy(gameObject);
	}

}
