/*
 * Builds a world-map entry for timed activities whose behaviour is chosen by its index: weekend
 * instance, festival instance, duel arena, world boss and world cup for 1 to 5. SetVisible decides
 * whether the item shows and starts a once-per-second countdown for that kind; a click opens the
 * matching panel or shows a message. A done hook on the activity-time notification reruns
 * SetVisible. The hook is registered under this object's instance ID and removed with the same key
 * on destroy.
 */
using System;
using UnityEngine;
using Logic;
using Logic.LPC;

public class WorldActivityItem : WorldMapItem
{
	private UILabel leftTime;
	
	protected override void initOnAwake()
	{
		base.initOnAwake();
		// Keying by instance ID gives each item its own hook; OnDestroy must remove it with the
		// identical string.
		MsgM.RegisterDoneHook("msg_notify_activity_time",gameObject.GetInstanceID().ToString(),delegate(string cmd,LPCValue para){
			SetVisible();
		});
	}
	
	void OnDestroy()
	{
		MsgM.RemoveDoneHook("msg_notify_activity_time",gameObject.GetInstanceID().ToString());
	}
	protected override void OnClickEventHandler(GameObject sender)
	{
		SoundPlay.Play("ef_btn_011", false, false);

		// Clicks still play the sound but are otherwise ignored while entering a room or while a
		// scene loads.
		if(WorldMapControl.singleton.isEnterRoom)
			return;

		if(SceneM.IsLoading)
		{
			return;
		}

		App.log.Trace("WorldActivityItem","{0}被点击了。",this.name);

		switch(index)
		{
		case 1:
			if(ActivitySceneM.curASType != ActivitySceneM.ActivitySceneType.WEEKEND || !ActivitySceneM.weekendEnable)
			{
				MessageM.ShowMessage(L.WorldActivityItem_1);
			}
			else
			{
				// Picks the first stage whose threshold i*5 exceeds progress. Progress 7 fails 7<5
				// and passes 7<10, giving Weekendday2. Progress 20 or more keeps Weekendday4.
				string curInstanceName = "Weekendday4";
				for(int i = 1;i <= 4;i++)
				{
					if(ActivitySceneM.GetWeekendCp() < i * 5)
					{
						curInstanceName = string.Format("Weekendday{0}",i);
						break;	
					}
				}

				InstancePanel2.Show(curInstanceName,InstanceM.InstanceType.WEEKEND);
				WorldMapControl.lastInstance = curInstanceName;
			}
			break;
		case 2:
			// Any other festival type falls back to NationalDay. Spring festival and anniversary
			// switch to their second instance once their progress reaches 5.
			string instanceName = "NationalDay";
			if(ActivityM.curFestivalType == ActivityM.FestivalType.NationalDay)
			{
				instanceName = "NationalDay";
			}
			else if(ActivityM.curFestivalType == ActivityM.FestivalType.ChristmasDay)
			{
				instanceName = "ChristmasDay";
			}
			else if(ActivityM.curFestivalType == ActivityM.FestivalType.SpringDay)
			{
				if(InstanceM.GetAcInstanceCp() < 5)
				{
					instanceName = "SpringFestival1";
				}
				else
				{
					instanceName = "SpringFestival2";
				}
			}
			else if(ActivityM.curFestivalType == ActivityM.FestivalType.Anniversary)
			{
				if(InstanceM.GetAnnualCp() < 5)
				{
					instanceName = "Anniversary1";
				}
				else
				{
					instanceName = "Anniversary2";
				}
			}
			
			InstancePanel2.Show(instanceName,InstanceM.InstanceType.FestivalActivity);
			WorldMapControl.lastInstance = instanceName;
			break;
		// 格斗竞技场
		case 3:
			Operation.CmdDuelQueryBonus.Go();

			ResourceCtr.DownLoad("prefabs/Duel/ui_DuelTowerUI",GameObject.Find("/新界面"),ResourceCtr.PRIORITY.HIGHT);
			break;
			
		case 4:
			// While the boss is closed, this offers a paid supplement if the last join value is
			// above 1 and supplements are allowed. Otherwise it opens the UI only to collect a
			// reward, or shows a message. The return skips the code after the if.
			if (!WorldBossManager.IsOpen())
			{
				int lastJoinTime = WorldBossManager.LastJoinTime();
				
                if(lastJoinTime > 1 && WorldBossManager.canSupplement)
				{
					MenuFactory.ShowBoolDialog(string.Format(L.WorldBoss_1,WorldBossManager.gemCost_6),string.Empty,OnConfirmSupplement);
				}
				else if(WorldBossManager.CanGetReward())
				{
					WorldBossUI.Show();
				}
				else
				{
					MessageM.ShowMessage(L.WorldBoss_3);
				}
				return;
			}
			WorldBossUI.Show();
			break;
		//世界杯
		case 5:
			// Opens only when the cup is open and the player is level 30 or more. Otherwise a
			// message shows only before the start time; after it, the click does nothing.
			if (WorldCupM.IsOpen () && ME.user.QueryAttrib ("level") >= 30) {
				WorldCupUI.Show ();
			} else if (WorldCupM.startTime > Communicate.ServerTime) {
				MessageM.ShowMessage (L.WorldActivityItem_2);
			}
			break;
        default:
            WorldMapControl.Hide();
			break;
		}
	}

    private void OnConfirmSupplement(GameObject dialog)
    {
        Operation.CmdFinishWorldBoss.Go();
    }

	/// <summary>
	/// Looks up the child label named 时间 on every call and clears it before any countdown starts.
	/// Cases 1 and 3 always show the item. Case 2 leaves the active state untouched outside
	/// festival or jigsaw time. Cases 4 and 5 hide it when their conditions fail.
	/// </summary>
	public override void SetVisible()
	{
		leftTime = U3DUtil.FindChildDeep(gameObject,"时间").GetComponent<UILabel>();
		leftTime.text = string.Empty;
		
		switch(index)
		{
		case 1:
			instanceName = "Weekendday1";
			gameObject.SetActive(true);
			InvokeRepeating("UpdateActivityTime",0,1);
			break;
		case 2:
			// The four festival checks are independent; when none matches, instanceName keeps its
			// previous value.
			if(InstanceM.isFestivalActivity() || InstanceM.isJigsawTime())
			{
				if(ActivityM.curFestivalType == ActivityM.FestivalType.NationalDay)
				{
					instanceName = "NationalDay";
				}
				
				if(ActivityM.curFestivalType == ActivityM.FestivalType.ChristmasDay)
				{
					instanceName = "ChristmasDay";
				}
				
				if(ActivityM.curFestivalType == ActivityM.FestivalType.SpringDay)
				{
					instanceName = "SpringFestival1";
				}
				
				if(ActivityM.curFestivalType == ActivityM.FestivalType.Anniversary)
				{
					instanceName = "Anniversary1";
				}
				gameObject.SetActive(true);
				InvokeRepeating("UpdateFestivalTime",0,1);
			}
			break;
		case 3:
			gameObject.SetActive(true);
			InvokeRepeating("UpdateDuelTime",0,1);
			break;
		case 4:
			if(WorldBossManager.IsShow())
			{
				gameObject.SetActive(true);
				InvokeRepeating("UpdateWorldBossTime",0,1);
			}
			else
			{
				gameObject.SetActive(false);
			}
			break;
		case 5:
			if(WorldCupM.IsClose())
			{
				gameObject.SetActive(false);
			}
			else if (ME.user.QueryAttrib ("level") < 30)
			{
				gameObject.SetActive (false);
			}
			else
			{
				gameObject.SetActive(true);
				InvokeRepeating ("UpdateWorldCupTime",0,1);
			}
			break;
		}
	}

	/// <summary>
	/// Indexes 3 to 5 use fixed textures, and every other index builds the path from the English
	/// name. The download callback does nothing if the icon is gone; otherwise it sizes the icon
	/// pixel-perfect and scales it by 1.4.
	/// </summary>
	public override void SetIcon(string instanceName)
	{
		if(string.IsNullOrEmpty(instanceName))
			return;
		
		string path = string.Empty;
		switch(index)
		{
		case 3:
			path = "Textures/WorldMapIcon/HellPath/WMI_Duel";
			break;
		case 4:
			path = "Textures/WorldMapIcon/HellPath/WMI_WorldBoss";
			break;
		case 5:
			path="Textures/WorldMapIcon/HellPath/WMI_WorldCup";
			break;
		default:
			string enName = InstanceM.GetEnNameByEn(instanceName);
			path = string.Format("Textures/WorldMapIcon/HellPath/WMI_{0}",enName);
			break;
		}
		
		ResourceCtr.DownLoad(path,new ResourceCtr.DownLoadHook(delegate(UnityEngine.Object ob) 
		                                                       {   
			if (icon != null) {
				icon.mainTexture = (ob as Texture);
				icon.MakePixelPerfect();
				icon.transform.localScale *= 1.4f;
			}
		}), ResourceCtr.PRIORITY.HIGHT,300);
	}

	/// <summary>
	/// Uses the largest nonzero unit. For example, 1 day 3 hours shows days and hours, 2 h 5 min
	/// shows hours and minutes, and under an hour shows minutes and seconds. Once every part is
	/// zero or below, the activity's own remaining-time text is shown instead.
	/// </summary>
	private void UpdateActivityTime()
	{
		if(leftTime != null)
		{
			System.TimeSpan span = GameUtil.GetTimeSpan(ActivitySceneM.GetWeekendEndTime());
			if(span.Seconds > 0 || span.Minutes > 0 || span.Hours > 0 || span.Days > 0)
			{
				if(span.Days >= 1)
				{
					leftTime.text = string.Format(L.WorldMapHellItem_1,span.Days,span.Hours,"[d9d9d9]");
				}
				else if(span.Hours >= 1)
				{
					leftTime.text = string.Format(L.WorldMapHellItem_2,span.Hours,span.Minutes,"[d9d9d9]");
				}
				else if(span.Seconds >= 0)
				{
					leftTime.text = string.Format(L.WorldMapHellItem_3,span.Minutes,span.Seconds,"[d9d9d9]");
				}
				else
				{
					leftTime.text = string.Empty;
				}
			}
			else
			{
				leftTime.text = ActivitySceneM.remaindTimeDesc();
			}
		}
	}
	
	private void UpdateFestivalTime()
	{
		if(leftTime != null)
		{
			// Counts down to the festival end minus the jigsaw remaining time, using the same
			// formats as the weekend countdown but with no fallback text.
			System.TimeSpan span = GameUtil.GetTimeSpan(ActivityM.festivalActivityEndTime - ActivityM.jigsawRemainTime);
			if(span.Days >= 1)
			{
				leftTime.text = string.Format(L.WorldMapHellItem_1,span.Days,span.Hours,"[d9d9d9]");
			}
			else if(span.Hours >= 1)
			{
				leftTime.text = string.Format(L.WorldMapHellItem_2,span.Hours,span.Minutes,"[d9d9d9]");
			}
			else if(span.Seconds >= 0)
			{
				leftTime.text = string.Format(L.WorldMapHellItem_3,span.Minutes,span.Seconds,"[d9d9d9]");
			}
			else
			{
				leftTime.text = string.Empty;
			}
		}
	}
	
	private void UpdateDuelTime()
	{
		if(leftTime == null)
			return;
		
		// Before the start, this counts down to the start time. During the event it counts to the
		// end and shows hours and minutes only when Hours exceeds 1, so 1 h 40 min shows minutes
		// and seconds. After the end, the label keeps its last text.
		if(DuelM.startTime > Communicate.ServerTime)
		{
			System.TimeSpan span = GameUtil.GetTimeSpan(DuelM.startTime);
			if(span.Days >= 1)
			{
				leftTime.text = string.Format(L.WorldMapHellItem_4,span.Days,span.Hours);
			}
			else if(span.Hours >= 1)
			{
				leftTime.text = string.Format(L.WorldMapHellItem_5,span.Hours,span.Minutes);
			}
			else if(span.Seconds >= 0)
			{
				leftTime.text = string.Format(L.WorldMapHellItem_6,span.Minutes,span.Seconds);
			}
			else
			{
				leftTime.text = string.Empty;
			}
		}
		else if(DuelM.endTime > Communicate.ServerTime)
		{
			System.TimeSpan span = GameUtil.GetTimeSpan(DuelM.endTime);
			if(span.Hours > 1)
			{
				leftTime.text = string.Format(L.WorldMapHellItem_7,span.Hours,span.Minutes);
			}
			else
			{
				leftTime.text = string.Format(L.WorldMapHellItem_8,span.Minutes,span.Seconds);
			}
		}
	}
	
	private void UpdateWorldBossTime()
	{
		// Uses the same phases as the duel countdown, but always shows hours and minutes during
		// the event and shows a fixed text after it. There is no null check on leftTime, so
		// SetVisible must have set it first.
		if(WorldBossManager.startTime > Communicate.ServerTime)
		{
			System.TimeSpan span = GameUtil.GetTimeSpan(WorldBossManager.startTime);
			if(span.Days >= 1)
			{
				leftTime.text = string.Format(L.WorldMapHellItem_4,span.Days,span.Hours);
			}
			else if(span.Hours >= 1)
			{
				leftTime.text = string.Format(L.WorldMapHellItem_5,span.Hours,span.Minutes);
			}
			else if(span.Seconds >= 0)
			{
				leftTime.text = string.Format(L.WorldMapHellItem_6,span.Minutes,span.Seconds);
			}
			else
			{
				leftTime.text = string.Empty;
			}
		}
		else if(WorldBossManager.endTime > Communicate.ServerTime)
		{
			System.TimeSpan span = GameUtil.GetTimeSpan(WorldBossManager.endTime);
			leftTime.text = string.Format(L.WorldMapHellItem_7,span.Hours,span.Minutes);
		}
		else
		{
			leftTime.text = L.TrainingCampUI_7;
		}
	}

	private void UpdateWorldCupTime()
	{
		// The running phase passes an empty colour argument where the weekend countdown passes a
		// gray tag.
		if(WorldCupM.startTime > Communicate.ServerTime)
		{
			System.TimeSpan span = GameUtil.GetTimeSpan(WorldCupM.startTime);
			if(span.Days >= 1)
			{
				leftTime.text = string.Format(L.WorldMapHellItem_4,span.Days,span.Hours);
			}
			else if(span.Hours >= 1)
			{
				leftTime.text = string.Format(L.WorldMapHellItem_5,span.Hours,span.Minutes);
			}
			else if(span.Seconds >= 0)
			{
				leftTime.text = string.Format(L.WorldMapHellItem_6,span.Minutes,span.Seconds);
			}
			else
			{
				leftTime.text = string.Empty;
			}
		}
		else if(WorldCupM.endTime > Communicate.ServerTime)
		{
			System.TimeSpan span = GameUtil.GetTimeSpan(WorldCupM.endTime);
			if(span.Days >= 1)
			{
				leftTime.text = string.Format(L.WorldMapHellItem_1,span.Days,span.Hours,string.Empty);
			}
			else if(span.Hours >= 1)
			{
				leftTime.text = string.Format(L.WorldMapHellItem_2,span.Hours,span.Minutes,string.Empty);
			}
			else if(span.Seconds >= 0)
			{
				leftTime.text = string.Format(L.WorldMapHellItem_3,span.Minutes,span.Seconds,string.Empty);
			}
			else
			{
				leftTime.text = string.Empty;
			}
		}
		else
		{
			leftTime.text = L.TrainingCampUI_7;
		}
	}
}
