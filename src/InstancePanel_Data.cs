/*
 * Holds the rounds of one instance and answers progress and bonus questions about them. The
 * constructor sets the type, then the name, then builds rounds whose count and class depend on the
 * type, and finally UpdateRounds copies bonus IDs from the user's ins_bonus array. Progress
 * properties count rounds passing CheckStatus with a key and 1, while bonus helpers combine
 * statuses 1 and 4 across all rounds.
 */
using System;
using System.Collections.Generic;
using Logic;
using Logic.LPC;

/// <summary>
/// 用于副本数据存储的类
/// </summary>
public class InstancePanel_Data {

	/// <summary>
	/// 当前这个副本的进度情况
	/// </summary>
	public InstanceMapRound curRound;

	/// <summary>
	/// 副本数据的竖向常规关卡、精英副本、深渊类型
	/// </summary>
	public InstanceM.InstanceType type;

	public int NormalProgress {
		get {
			// Comparing with a true local equals returning the CheckStatus result directly.
			return this.rounds.FindAll(
				delegate(InstanceMapRound c) { bool a=true;return c.CheckStatus(L.InstancePanel_Data_1, 1)==a; }
				).Count;
		}
	}

	public int AdvProgress {
		get {
			return this.rounds.FindAll(
				delegate(InstanceMapRound c) { bool a=true;return c.CheckStatus(L.InstancePanel_Data_2, 1)==a; }
				).Count;
		}
	}

	public int PerfectProgress {
		get {
			return this.rounds.FindAll(
				delegate(InstanceMapRound c) { bool a=true;return c.CheckStatus(L.InstancePanel_Data_3, 1)==a; }
				).Count;
		}
	}

	/// <summary>
	/// 当前副本的关卡个数
	/// </summary>
	public int RoundCount {
		get {
			return this.rounds.Count;
		}
	}

	private string enName;

	/// <summary>
	/// The name is kept per data object; setting it also updates the static on InstanceMapRound.
	/// </summary>
	public string EnName {
		get {
			return enName;
		}
		
		set {
			enName = value;
			// The static takes every name set here, so it holds the name of whichever data object
			// was named last.
			InstanceMapRound.instance = value;
		}
	}

	public string CnName {
		get {
			if (type == InstanceM.InstanceType.DEMONNORMAL || type == InstanceM.InstanceType.Elite) {
				IRow row = GameConfig_instance_name.instance.FindByKey("en", this.EnName);
				if (row == null)
					return string.Empty;
				return row.Query<string>("cn");
			} else if (type == InstanceM.InstanceType.ABYSS) {
				// Abyss and demon city titles come from the first step row, so the name needs at
				// least one step.
				return AbyssM.FindSteps(EnName)[0].Query<string>("title");
			} else if (type == InstanceM.InstanceType.DEMONCITY) {
				return DemonCityM.FindSteps(EnName)[0].Query<string>("title");
			} else if (type == InstanceM.InstanceType.WILDERNESS) {
				return GameConfig_instance_name.instance.FindByKey("en", this.EnName).Query<string>("cn");
			} else if (type == InstanceM.InstanceType.FestivalActivity) {
				if (ActivityM.curFestivalType == ActivityM.FestivalType.NationalDay) {
					return L.InstancePanel_Data_4;
				} else if (ActivityM.curFestivalType == ActivityM.FestivalType.ChristmasDay) {
					return L.InstancePanel_Data_5;
				}else if (ActivityM.curFestivalType == ActivityM.FestivalType.SpringDay) {
					// Spring and anniversary festivals pick one of two labels by exact name match;
					// other festival types fall through to the empty string.
					if(EnName == "SpringFestival1")
					{
						return L.InstancePanel_Data_8;
					}
					else
					{
						return L.InstancePanel_Data_9;
					}
				}else if (ActivityM.curFestivalType == ActivityM.FestivalType.Anniversary) {
					if(EnName == "Anniversary1")
					{
						return L.InstancePanel_Data_10;
					}
					else
					{
						return L.InstancePanel_Data_11;
					}
				}
			} else if (type == InstanceM.InstanceType.WEEKEND && ActivitySceneM.curASType == ActivitySceneM.ASType.AS_Normal) {
				if(ActivitySceneM.weekendInstanceCn.ContainsKey(EnName))
				{
					return ActivitySceneM.weekendInstanceCn[EnName].ToString();
				}
			}

			return string.Empty;
		}
	}

	public List<InstanceMapRound> rounds = new List<InstanceMapRound> ();

	public InstancePanel_Data (string name , InstanceM.InstanceType type) {
		this.type = type;
		// Set before building rounds because the ABYSS, DEMONCITY and name-list branches look up
		// steps by it.
		this.EnName = name;
		if (type == InstanceM.InstanceType.DEMONNORMAL) {
			// Normal instances get 7 rounds and elite 4 without any config lookup; unlisted types
			// keep an empty list.
			for (int i = 0; i < 7; i ++) {
				InstanceMapRound round = new InstanceMapRound(false,i,-1);
				this.rounds.Add(round);
			}
		}else if (type == InstanceM.InstanceType.Elite) {
			for (int i = 0; i < 4; i ++) {
				InstanceMapRound round = new InstanceMapRound(false,i,-1);
				this.rounds.Add(round);
			}
		}else if (type == InstanceM.InstanceType.ABYSS) {
			List<IRow> steps = AbyssM.FindSteps(this.EnName);
			for(int i =0;i<steps.Count;i++)
			{
				InstanceMapRound round = new InstanceMapRound(true,i,steps[i].Query<int>("step"));
				this.rounds.Add(round);
			}
		}else if (type == InstanceM.InstanceType.DEMONCITY) {
			List<IRow> steps = DemonCityM.FindSteps(this.EnName);
			for(int i =0;i<steps.Count;i++)
			{
				InstanceMapRound round = new InstanceMapRound(false,i,steps[i].Query<int>("step"));
				this.rounds.Add(round);
			}
		}else if (type == InstanceM.InstanceType.WILDERNESS) {
			List<string> steps = InstanceM.GetWildInstanceRoundNameList(this.EnName);
			for(int i =0;i<steps.Count;i++)
			{
				InstanceMapRound round = new InstanceWilderRound(steps[i],i,EnName);
				this.rounds.Add(round);
			}
		} else if (type == InstanceM.InstanceType.FestivalActivity) {
			List<string> steps = InstanceM.GetWildInstanceRoundNameList(this.EnName);
			for(int i =0;i<steps.Count;i++)
			{
				this.rounds.Add(new InstanceNationalDay(steps[i],i,EnName));
			}	
		} else if (type == InstanceM.InstanceType.WEEKEND) {
			List<string> steps = InstanceM.GetWildInstanceRoundNameList(this.EnName);
			for(int i =0;i<steps.Count;i++)
			{
				this.rounds.Add(new InstanceWeekendDay(steps[i],i,EnName));
			}	
		}
		this.UpdateRounds ();
	}

	public bool RecvGroupBonus (string status) {
		// Nothing is sent until every round counts toward NormalProgress; false comes only when
		// all are done but some round fails status 1 or has status 4. With no rounds, 0 >= 0 and
		// the check passes, so the command is sent.
		if (this.NormalProgress >= this.rounds.Count) {
			if (!this.AllBonusEnable(status)) {
				return false;
			}
			if (type == InstanceM.InstanceType.DEMONNORMAL) {
				Operation.CmdInstanceGroupBonus.Go(EnName,status);
			} else {
				Operation.CmdInstanceGroupBonus.Go(EnName,status);
			}
		}
		return true;
	}

	/// <summary>
	/// One round lacking status 1 or having status 4 makes it false; an empty list returns true.
	/// </summary>
	public bool AllBonusEnable (string status) {
		foreach(var c in this.rounds) {
			if (!c.CheckStatus(status, 1) || c.CheckStatus(status , 4))
				return false;
		}
		return true;
	}

	public bool HasRevAllBonus (string status) {
		foreach(var c in this.rounds) {
			if (!c.CheckStatus(status , 4))
				return false;
		}
		return true;
	}

	public void RecvCurBonus (int i) {
		if (i >= this.rounds.Count)
			return;
		this.curRound = this.rounds[i];
		if (this.curRound != null) {
			this.curRound.RecvBonus ();
		}
	}

	public InstanceMapRound GetCurRound(int i) {
		// Same as i >= Count; out-of-range indices return null and leave curRound unchanged.
		if (i + 1> this.rounds.Count)
			return null;
		this.curRound = this.rounds[i];
		return this.curRound;
	}

	public void UpdateRounds () {
		LPCValue value = Logic.ME.user.Query ("ins_bonus");
		if (value == null || value.AsArray == null)
			return;

		foreach (var c in this.rounds) {
			// Copying keys first lets the loop assign through the indexer without enumerating the
			// dictionary it changes. Keys are one-based: key 1 reads element 0, and with five
			// elements key 6 keeps its old value.
			List<int> keys = new List<int>(c.RoundBonusID.Keys);
			foreach (var k in keys) {
				if (k - 1 >= value.AsArray.Count) {
					continue;
				}
				c.RoundBonusID[k] = value.AsArray[k - 1].AsInt;
			}
		}

	}
	
}
