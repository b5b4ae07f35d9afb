/*
 * Drives one pass-level entry on an instance panel. It takes the shared panel data from whichever
 * of three panel singletons is open and shows the player's round progress against the round count.
 * It plays or stops a button highlight depending on whether the all-rounds bonus is earned and
 * still unclaimed. Clicking it resets the panel selection, adds a close button and, when the bonus
 * is claimable, a bonus button, then toggles one of three masks and writes a reward description
 * into the panel's info area. Claiming the bonus waits one second and replays the click handler to
 * refresh everything.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using Logic;
using Logic.LPC;

public class InstancePass : MonoBehaviour
{
	/// <summary>
	/// Localized in Awake before any use; this value selects the progress counter, mask, colour and
	/// bonus, so it must match the localized strings the methods compare it with.
	/// </summary>
	public string status;
	public GameObject Nmask;
	public GameObject Amask;
	public GameObject Pmask;
	public UILabel progress;
	private InstancePanel_Data data;
	private GameObject BonusBtn;
	
	private void Awake()
	{
		// 多语言化
		status = L._(status);
	}
	
	/// <summary>
	/// Colours the label gray while progress is below the round count, yellow when complete and the
	/// bonus was received, and white with the highlight playing when complete but unclaimed.
	/// Progress above the round count leaves colour and highlight as they were. For example, 3 of 5
	/// rounds gives gray "3/5".
	/// </summary>
	public void Redraw()
	{
		SetData();
		int curProgress = GetProgress();
		int all = data.RoundCount;
		if(curProgress < all)
		{
			progress.color = Color.gray;
			BtnEffectHint effectHint = BtnEffectHint.Get(gameObject);
			if(effectHint.isPlaying)
				effectHint.Stop();
		}
		else if(curProgress == all)
		{
			if(data.HasRevAllBonus(status))
			{
				progress.color = Color.yellow;
				BtnEffectHint effectHint = BtnEffectHint.Get(gameObject);
				if(effectHint.isPlaying)
					effectHint.Stop();
			}
			else
			{
				progress.color = Color.white;
				BtnEffectHint effectHint = BtnEffectHint.Get(gameObject);
				if(!effectHint.isPlaying)
					effectHint.Play();
			}
		}
		
		progress.text = string.Format("{0}/{1}",curProgress,all);
	}
	
	void OnClick()
	{
		if(data == null)
			SetData();
		
		// Returns early if no panel singleton exists or no data could be fetched. Here and below,
		// the first non-null singleton is used, checked in the order InstancePanel2,
		// AbyssAdventure, DemonCity.
		if(((InstancePanel2.instance == null) && (AbyssAdventure.instance == null) && (DemonCity.instance == null)) || (data == null))
			return;
		
		if(InstancePanel2.instance != null)
		{
			InstancePanel2.instance.Selected = -1;
			InstancePanel2.instance.AddCloseButton();
		}
		else if(AbyssAdventure.instance != null)
		{
			AbyssAdventure.instance.Selected = -1;
			AbyssAdventure.instance.AddCloseButton();
		}
		else if(DemonCity.instance != null)
		{
			DemonCity.instance.Selected = -1;
			DemonCity.instance.AddCloseButton();
		}
		
		// 如果有可领取的连胜奖励，显示连胜按钮
		if(data.AllBonusEnable(status))
		{
			if(InstancePanel2.instance != null)
			{
				// The callback reads the BonusBtn field rather than a local, so it stops the
				// highlight on whatever button was stored there last.
				BonusBtn = InstancePanel2.instance.info.AddButton(InstancePanel2.instance.btBonus,delegate(int index){
					OnBonus();
					BtnEffectHint effectHint = BtnEffectHint.Get(BonusBtn.transform.FindChild("icon").gameObject);
					if(effectHint.isPlaying)
						effectHint.Stop();
				});
			}
			else if(AbyssAdventure.instance != null)
			{
				BonusBtn = AbyssAdventure.instance.info.AddButton(AbyssAdventure.instance.btBonus,delegate(int index){
					OnBonus();
					BtnEffectHint effectHint = BtnEffectHint.Get(BonusBtn.transform.FindChild("icon").gameObject);
					if(effectHint.isPlaying)
						effectHint.Stop();
				});
			}
			else if(DemonCity.instance != null)
			{
				BonusBtn = DemonCity.instance.info.AddButton(DemonCity.instance.btBonus,delegate(int index){
					OnBonus();
					BtnEffectHint effectHint = BtnEffectHint.Get(BonusBtn.transform.FindChild("icon").gameObject);
					if(effectHint.isPlaying)
						effectHint.Stop();
				});
			}

			if(BonusBtn != null)
			{
				BtnEffectHint effectHint = BtnEffectHint.Get(BonusBtn.transform.FindChild("icon").gameObject);
				if(!effectHint.isPlaying)
					effectHint.Play();
			}
		}
		
		// 关卡详情显示
		if(status.Equals(L.InstancePass_2))
		{
			Nmask.SetActive(true);
			Amask.SetActive(false);
			Pmask.SetActive(false);
		}
		else if(status.Equals(L.InstancePass_3))
		{
			Nmask.SetActive(false);
			Amask.SetActive(true);
			Pmask.SetActive(false);
		}
		else if(status.Equals(L.InstancePass_4))
		{
			Nmask.SetActive(false);
			Amask.SetActive(false);
			Pmask.SetActive(true);
		}
		
		SetInfo();
	}
	
	/// <summary>
	/// Any status other than the two compared values falls through to perfect progress.
	/// </summary>
	private int GetProgress()
	{
		if(status == L.InstancePass_5)
			return data.NormalProgress;
		if(status == L.InstancePass_6)
			return data.AdvProgress;
		// 完美
		return data.PerfectProgress;
	}
	
	/// <summary>
	/// Builds the reward text from the bonus mapping. An entry whose position is at most Count-2
	/// gets a trailing space, so two entries give "A+10 B+5". Keys with no target name are skipped
	/// and do not advance the index.
	/// </summary>
	private void SetInfo()
	{
		LPCValue t = InstanceM.GetInstanceBonus(data.EnName,status);
		if(t == null || !t.IsMapping || t.AsMapping == null)
			return;
		
		string toRewardStr = string.Empty;
		int index = 0;
		foreach(string key in t.AsMapping.Keys)
		{
			string name = RewardM.GetTargetName(key);
			if(string.IsNullOrEmpty(name))
				continue;
			
			if(index <= t.AsMapping.Count - 2)
			{
				toRewardStr += string.Format("{0}+{1}",name,t.AsMapping[key].AsInt) + " ";
			}
			else
			{
				toRewardStr += string.Format("{0}+{1}",name,t.AsMapping[key].AsInt);
			}
			++index;
		}
		
		string unableMask = string.Empty;
		string groupReward = string.Empty;
		string needcolorMask = string.Empty;
		if(status.Equals(L.InstancePass_7))
		{
			needcolorMask = "[46bfb8]";
		}
		else if(status.Equals(L.InstancePass_8))
		{
			needcolorMask = "[ffc75a]";
		}
		else if(status.Equals(L.InstancePass_9))
		{
			needcolorMask = "[df624d]";
		}
		else
		{
			needcolorMask = "[46bfb8]";
		}
		
		// While rounds are incomplete the whole line is greyed. When complete but unclaimed, only
		// the group reward part is greyed. Once claimed, both prefixes stay empty.
		if(GetProgress() < data.RoundCount)
		{
			unableMask = "[8e8e8e]";
		}
		else if(GetProgress() == data.RoundCount && !data.HasRevAllBonus(status))
		{
			unableMask = string.Empty;
			groupReward = "[8e8e8e]";
		}
		else if(data.HasRevAllBonus(status))
		{
			groupReward = string.Empty;
		}
		
		List<string> args = new List<string>();
		// The six values fill positional slots in one localized format string; the bracketed
		// colour codes are markup prefixes placed by that string.
		args.Add(string.Format(L.InstancePass_10, needcolorMask, unableMask, status, data.CnName, groupReward, toRewardStr));
		if(InstancePanel2.instance != null)
			InstancePanel2.instance.info.UpdateText(args);
		else if(AbyssAdventure.instance != null)
			AbyssAdventure.instance.info.UpdateText(args);
		else if(DemonCity.instance != null)
			DemonCity.instance.info.UpdateText(args);
	}
	
	private void OnBonus()
	{
		if(!data.AllBonusEnable(status))
			return;
		
		data.RecvGroupBonus(status);
		// The coroutine is bound to this object and reruns OnClick after 1000 ms, so the button
		// and text show the claimed state.
		Coroutine.DispatchService(RefreshInfo(), gameObject);
	}
	
	IEnumerator RefreshInfo()
	{
		yield return new WaitForMSeconds(1000);
		OnClick();
	}

	/// <summary>
	/// Hides all three masks and drives this object's highlight from whether the bonus is
	/// claimable; with no data the highlight is stopped.
	/// </summary>
	private void InstancePanelItemSelected()
	{
		if(data == null)
			SetData();
		
		Nmask.gameObject.SetActive(false);
		Amask.gameObject.SetActive(false);
		Pmask.gameObject.SetActive(false);
		
		BtnEffectHint effectHint = BtnEffectHint.Get(gameObject);
		if(data != null && data.AllBonusEnable(status))
		{
			if(!effectHint.isPlaying)
				effectHint.Play();
		}
		else
		{
			if(effectHint.isPlaying)
				effectHint.Stop();
		}

	}
	
	/// <summary>
	/// When no singleton is open, data keeps its earlier value.
	/// </summary>
	private void SetData()
	{
		if(InstancePanel2.instance != null)
			data = InstancePanel2.instance.data;
		else if(AbyssAdventure.instance != null)
			data = AbyssAdventure.instance.data;
		else if(DemonCity.instance != null)
			data = DemonCity.instance.data;
	}
}
