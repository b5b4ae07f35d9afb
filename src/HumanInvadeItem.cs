/*
 * Drives two parts of the dungeon screens. HumanInvadeItem is one clickable step row in the
 * HumanInvade view: Init fills it from the step row in GroupM and grays out locked steps, and a
 * click calls SetSelected, which moves the shared static selection, puts an attack button on the
 * singleton info panel and writes the step text. InstanceMapRound describes one round of an
 * instance, taking its data from an abyss row, a demon-city row, or InstanceM lookups keyed by the
 * static instance name plus index. Its RoundBonusID flags drive the bonus checks, the claim
 * request and the description text, and InstanceNationalDay swaps in config lookups by a given
 * round name.
 */
using UnityEngine;
using System.Collections.Generic;

public class HumanInvadeItem : MonoBehaviour 
{
    /// <summary>
    /// Both grid sprites are switched between the gray and the colored frame sprite in Init,
    /// depending on isGray.
    /// </summary>
    public UISprite gridLeft;
    public UISprite gridRight;
	public UISprite selectedIcon;
	public UITexture icon;
	public UILabel level;
	public UILabel instanceName;
	public UISprite background;

	public InstanceMapRound data;
	public GameObject forkIcon;
    private GameObject bonusBtn;

	/// <summary>
	/// Shared by every item, so at most one row shows as selected; SetSelected(true) deselects the
	/// previous holder first.
	/// </summary>
	public static HumanInvadeItem selectedItem;

    public int stepId;
	public bool isDoing = false;

    /// <summary>
    /// A step is locked when it is more than one past the player's highest step: with myMaxStep 4,
    /// steps up to 5 stay active and step 6 is gray.
    /// </summary>
    bool isGray
    {
        get { return stepId > HumanInvade.myMaxStep + 1; }
    }

	void Awake() 
	{
		// The click handler is attached through Scheduler.Call, not directly in Awake, and it
		// needs a CButton component on the background sprite.
		Scheduler.Call(delegate {
			background.GetComponent<CButton>().ClickHandler += OnClick;
		});
	}

    void OnClick(GameObject sender)
    {
        // Locked steps ignore clicks, so they never become selectedItem and never write to the
        // info panel.
        if (isGray) return;
        SetSelected(true);
    }

	void OnDestroy()
	{
		Scheduler.Call(delegate {
		});
	}

    public void Init(int stepId)
    {
        // stepId is stored before the lookup, so isGray and later SetInfo calls use it even when
        // the row is missing; a null row leaves the rest of the UI as it was.
        this.stepId = stepId;
        var row = GroupM.GetStepData(stepId);
        if (row == null) return;

        int skillID = row.Query<int>("icon");
        level.text = string.Format("LV.{0}", row.Query<int>("level"));
        // The texture arrives later in the callback, which re-checks icon because the widget may
        // have been destroyed by then.
        ResourceCtr.DownLoad("Textures/monsterIcon/monstericon_" + TextureLoader.GetGappIcon(skillID), ob =>
        {
            if (icon != null)
            {
                icon.mainTexture = ob as Texture;
            }
        }, ResourceCtr.PRIORITY.NORMAL);
       
        selectedIcon.gameObject.SetActive(false);

        // All gray and color handling depends on a child named "Icon"; if it is not found, name
        // text and grid sprites are not set at all.
        GameObject go = U3DUtil.FindChild(gameObject, "Icon");
        forkIcon.SetActive(false);
        if (go != null)
        {
            if (isGray)
            {
                GrayCtr.StartGray(go);
                instanceName.text = string.Format("[a87c44]{0}", row.Query<string>("name"));
                gridLeft.spriteName = "副本格子（置灰）";
                gridRight.spriteName = "副本格子（置灰）";
            }
            else
            {
                GrayCtr.StopGray(go);
                instanceName.text = string.Format("[ffc75a]{0}", row.Query<string>("name"));
                // Unlocked steps flagged by IsTodayBeSkill show the fork mark and get their icon
                // dimmed to 40% brightness; the else branch resets full color so a reused row does
                // not keep the dimming.
                if (Logic.ActivityM.IsTodayBeSkill(stepId))
                {
                    forkIcon.SetActive(true);
                    if (icon != null)
                    {
                        icon.color = new Color(0.4f, 0.4f, 0.4f);
                    }
                }
                else
                {
                    icon.color = new Color(1f, 1f, 1f);
                }
                gridLeft.spriteName = "副本格子（颜色）";
                gridRight.spriteName = "副本格子（颜色）";
            }
        }

		// Init always ends deselected, which hides selectedIcon.
		Select = false;
    }
	
	public bool _select = false;
	/// <summary>
	/// The setter only mirrors the flag onto selectedIcon; SetSelected toggles the same icon
	/// without touching _select.
	/// </summary>
	public bool Select
	{
		set
		{
			_select = value;
			if (!value)
			{
				selectedIcon.gameObject.SetActive(false);
			}
			else
			{
				selectedIcon.gameObject.SetActive(true);
			}
		}
		get
		{
			return _select;
		}
	}

    private void OnFight()
    {
        // Sends the upgrade command for this row's stepId.
        Logic.Operation.CmdUpgradeCampSkill.Go(stepId);
    }

    private void OnBonus()
    {

    }

    /// <summary>
    /// Builds colored panel text: the step description followed by four localized lines, the last
    /// two formatted with a gold amount from the CALC_ALLIANCE_AWARD formula applied to the step's
    /// monster level.
    /// </summary>
    private void SetInfo()
    {
        string desc = string.Empty;
        int gold = ScriptM.Formula<int>("CALC_ALLIANCE_AWARD", GroupM.GetMonsterLevel(stepId));
        desc += string.Format("[ffc75a]{0}", GroupM.GetStepDesc(stepId));
        desc += L.HumanInvadeItem_1;
        desc += L.HumanInvadeItem_2;
        desc += string.Format(L.HumanInvadeItem_3, gold);
        desc += string.Format(L.HumanInvadeItem_4, gold);
        HumanInvade.singleton.infoPanel.UpdateText(desc);
    }

	/// <summary>
	/// Calling SetSelected(false) on the previous holder only hides its icon, because the false
	/// path never touches selectedItem; the static then points at this row.
	/// </summary>
	public void SetSelected(bool selected)
	{
		if (selected)
		{
			if (selectedItem != null) selectedItem.SetSelected(false);
			selectedItem = this;

            // Removes any button already at index 2 on the shared panel before the attack button
            // is added for the newly selected step.
            if (HumanInvade.singleton.infoPanel.isExsitButton(2))
                HumanInvade.singleton.infoPanel.ClearButton(2);

            HumanInvade.singleton.infoPanel.AddButton(HumanInvade.singleton.attackIcon, (int index) =>
            {
                HumanInvade.singleton.StartAttack();
            });
					
			SetInfo();
		}

        // Runs for both true and false, so deselecting an item only hides its marker.
        selectedIcon.gameObject.SetActive(selected);
	}
}

public class InstanceMapRound
{
	/// <summary>
	/// Shared by all rounds; En joins it with index, e.g. instance "Forest" and index 3 give
	/// "Forest_3".
	/// </summary>
	public static string instance;
	/// <summary>
	/// The constructor sets at most one of abyss and demon. Cn checks demon first, while the other
	/// properties check abyss first and fall back to InstanceM data when both are null.
	/// </summary>
	private IRow abyss;
    private IRow demon;
	public int index = -1;
	/// <summary>
	/// Keys come from the bonus ids of this round's name, and every value starts at 0, meaning
	/// nothing claimable and nothing claimed.
	/// </summary>
	public Dictionary<int, int> RoundBonusID = new Dictionary<int,int>();  // value 低位：1-可领取 2-已领取

	public InstanceMapRound(){ }

	/// <summary>
	/// A negative step leaves both rows null, so the round behaves as a regular instance. The bonus
	/// ids are loaded last because Cn() depends on the row, and a duplicate id in the list would
	/// make Dictionary.Add throw.
	/// </summary>
	public InstanceMapRound(bool isAbyss, int i,int step)
    {
		index = i;
        if (step >= 0)
        {
            if (isAbyss)
            {
                abyss = Logic.AbyssM.GetInstanceInfo(step);
            }
            else
            {
                demon = Logic.DemonCityM.GetInstanceInfo(step);
            }
        }
        else
        {
            abyss = null;
            demon = null;
        }
        
		List<int> bonusIDs = Logic.InstanceM.GetRoundBonusIDByName(Cn());
		foreach(int id in bonusIDs)
		{
			RoundBonusID.Add(id, 0);
		}
	}

	/// <summary>
	/// Name priority is the demon row, then the abyss row, then a lookup by Id, which itself goes
	/// through En.
	/// </summary>
	public virtual string Cn()
	{
	    if (demon !=null)
	    {
	        return demon.Query<string>("name");
	    }
		if(abyss != null)
		{
			return abyss.Query<string>("name");
		}

		return Logic.InstanceM.GetRoundCnName (this.Id);
	}

    /// <summary>
    /// Only demon-city rounds have a round name; all others return an empty string.
    /// </summary>
    public string DemonCityRoundCn()
    {
        if (demon != null)
		    return demon.Query<string>("round_name");
        return string.Empty;
    }

	public string En
	{
		get
		{
			return string.Format("{0}_{1}",instance,index );
		}
	}
	
	public int Id
	{
		get
		{
			return Logic.InstanceM.GetIdByEn(En);
		}
	}

	/// <summary>
	/// Returns -1 when neither row is set, i.e. for a regular instance.
	/// </summary>
	public int step
	{
		get 
        {

            if (abyss!=null)
            {
                return abyss.Query<int>("step");
            }
            if (demon != null)
            {
                return demon.Query<int>("step");
            }
		    return -1;
		}

	}

	public virtual string Title
	{
		get {

            if (abyss != null)
            {
                return abyss.Query<string>("belong");
            }
		    if (demon != null)
		    {
		        return demon.Query<string>("belong");
		    }

		    IRow row = Logic.InstanceM.GetInstanceInfo (instance, index);
			return row.Query<string>("title");

		}
		
	}

	public virtual int Icon
	{
		get
		{
            if (abyss != null)
            {
                return abyss.Query<int>("icon");
            }
            if (demon != null)
            {
                return demon.Query<int>("icon");
            }

			IRow row = Logic.InstanceM.GetInstanceInfo (instance, index);
			return row.Query<int>("icon");
		}
	}

    /// <summary>
    /// Regular instances have no texture here and return an empty string.
    /// </summary>
    public string Texture
    {
        get
        {
            if (abyss != null)
            {
                return abyss.Query<string>("texture");
            }
            if (demon != null)
            {
                return demon.Query<string>("texture");
            }

            return string.Empty;
        }
    }

    /// <summary>
    /// The cost is looked up by En, so it depends on the static instance name as well as index.
    /// </summary>
    public virtual int Vigor
    {
        get
        {
            return Logic.InstanceM.GetInstanceCost(En);
        }
    }

    public virtual List<string> Desc
    {
        get
        {
            return Logic.InstanceM.GetRoundDescByName(Cn());
        }
    }

    public virtual string PanelIconPath
    {
        get
        {
            // Looks up the config row whose "instance" column equals Cn().
            return GameConfig_rno2instance.instance.FindByKey("instance", Cn()).Query<string>("texture");
        }
    }
	public virtual int Level
	{
		get
		{
            if (abyss != null)
            {
                return abyss.Query<int>("level");
            }
            if (demon != null)
            {
                return demon.Query<int>("level");
            }
			IRow row = Logic.InstanceM.GetInstanceInfo (instance, index);
			return row.Query<int>("level");
		}
	}
	
    /// <summary>
    /// Abyss and demon rounds report -1. Elite rounds allow 3 fights minus elite_fight_times, and
    /// when that runs out and VIP level exceeds 3, the second element of CALC_ENTER_INSTANCE_COST
    /// is used instead; elite with VIP 3 or lower can go negative, e.g. 4 fights give -1. Normal
    /// rounds allow 15 plus mop_up_times minus ins_mop_up, clamped at 0: 15+5-12 gives 8.
    /// </summary>
    public int MopupRemain
    {
        get
        {
            if (abyss != null)
            {
                return -1;
            }
            if (demon != null)
            {
                return -1;
            }
            int remain = 0;
            if (InstancePanel2.instance.instanceType == Logic.InstanceM.InstanceType.Elite)
            {
                int vipLvl = Logic.VipM.GetUserVipRankLevel();
                int time = Logic.ME.user.QueryAttrib("elite_fight_times");
                remain = 3 - time;
                if(remain <= 0 && vipLvl > 3)
                {
                    var valueTime = ScriptM.Formula<Logic.LPC.LPCValue>("CALC_ENTER_INSTANCE_COST", vipLvl, time);
                    remain = valueTime.AsArray[1].AsInt;
                }
                return remain;
            }
            int maxMopModifyValue = 15 + Logic.ME.user.QueryAttrib("mop_up_times");
            int currMopUp = Logic.ME.user.QueryAttrib("ins_mop_up");
            remain = maxMopModifyValue - currMopUp;
            if(remain < 0) remain = 0;
            return remain;
        }

    }
    /// <summary>
    /// The formula is given the number of the next mop-up (count so far plus one) and the round
    /// level; elite uses its own formula and counter. Returns null when the result is not an array.
    /// </summary>
    public Logic.LPC.LPCArray MopupCost
    {
        get
        {
            string formula = "CALC_INSTANCE_MOP_UP_COST";
            int mopUpTimes = Logic.ME.user.QueryAttrib("ins_mop_up") + 1;
            if (InstancePanel2.instance.instanceType == Logic.InstanceM.InstanceType.Elite)
            {
                formula = "CALC_ELITE_INSTANCE_MOP_UP_COST";
                mopUpTimes = Logic.ME.user.QueryAttrib("elite_ins_mop_up") + 1;
            }
            var value = ScriptM.Formula<Logic.LPC.LPCValue>(formula, mopUpTimes, Level);

            if (value == null || !value.IsArray) return null;
            return value.AsArray;
        }
    }

    public Logic.LPC.LPCArray AcMopupCost
    {
        get
        {
            // Activity mop-ups use their own counter, again passed as the next attempt number, and
            // ignore the round level.
            var value = ScriptM.Formula<Logic.LPC.LPCValue>("CALC_ACTIVITY_INSTANCE_MOP_UP_COST", Logic.ME.user.QueryAttrib("activity_ins_mop_up") + 1);
            
            if (value == null || !value.IsArray) return null;
            return value.AsArray;
        }
    }

    /// <summary>
    /// Abyss and demon rounds never allow mop-up. Elite needs the elite round finished. Normal
    /// rounds need a checkpoint value of 1, except rounds with index 6 or below in "AmazonCanyon",
    /// which are always blocked.
    /// </summary>
    public bool MopupEnable
    {
        get
        {
            if (abyss != null)
            {
                return false;
            }
            if (demon != null)
            {
                return false;
            }
            var checkPoints = Logic.InstanceM.CheckPoints;
            string cn = Cn();
            if (InstancePanel2.instance.instanceType == Logic.InstanceM.InstanceType.Elite)
            {
                if (Logic.InstanceM.IsFinishEliteInstance(instance, index))
                {
                    return true;
                }
            }
            else
            {
                if (index <= 6 && InstancePanel2.instance.data.EnName == "AmazonCanyon")
                {
                    return false;
                }

                if (checkPoints.ContainsKey(cn) && checkPoints[cn] == 1)
                {
                    return true;
                }
            }
            return false;
        }
    }

	public virtual bool EnterEnable
	{
		get
		{
			if(abyss == null && demon == null)
			{
                if (InstancePanel2.instance.instanceType == Logic.InstanceM.InstanceType.Elite)
                {
                    return Logic.InstanceM.EnableEliteInstance(Cn(), index);
                }
                else
                {
                    var checkPoints = Logic.InstanceM.CheckPoints;
                    string cn = Cn();
                    string dependence = Logic.InstanceM.GetDependence(cn);

                    // && binds tighter than ||, so entry is allowed when this round has a
                    // checkpoint other than 2, or when its dependency's checkpoint is 1.
                    if (checkPoints.ContainsKey(cn) && checkPoints[cn] != 2
                        || checkPoints.ContainsKey(dependence) && checkPoints[dependence] == 1)
                    {
                        return true;
                    }
                    return false;
                }				
			}
			
			// Abyss and demon rounds are enterable only up to the highest step reached, e.g.
			// MaxStep 5 blocks step 6.
			if(abyss != null && Logic.AbyssM.MaxStep < abyss.Query<int>("step"))
			{
				return false;
			}

		    if (demon != null && Logic.DemonCityM.MaxStep < demon.Query<int>("step"))
		    {
		        return false;
		    }
			
			return true;
		}
	}

	/// <summary>
	/// Elite mode always returns false; normal mode returns true only when the named checkpoint
	/// exists with value 0.
	/// </summary>
	public static bool LastCanEnterInstance(string cn)
	{
		if (InstancePanel2.instance.instanceType == Logic.InstanceM.InstanceType.Elite)
        {
        }
        else
        {
            var checkPoints = Logic.InstanceM.CheckPoints;

            if (checkPoints.ContainsKey(cn) && checkPoints[cn] == 0)
            {
                return true;
            }
        }

		return false;
	}

    /// <summary>
    /// True as soon as any bonus has bit 1 set and bit 2 clear: a value of 1 qualifies, 3 (already
    /// claimed) and 0 do not.
    /// </summary>
    public virtual bool CanRecvBouns()
    {
        foreach (int id in RoundBonusID.Keys)
        { 
            //存在可领取 且 未领取
            if ((RoundBonusID[id] & 1) == 1 && (RoundBonusID[id] & 2) != 2) 
            {
                return true;
            }
        }

        return false;
    }

    public int CanRecvBonusNum()
    {
        int bonusNum = 0;
        foreach (int id in RoundBonusID.Keys)
        {
            //存在可领取 且 未领取
            if ((RoundBonusID[id] & 1) == 1 && (RoundBonusID[id] & 2) != 2)
            {
                bonusNum++;
            }
        }
        return bonusNum;
    }

    /// <summary>
    /// Claims at most one bonus per call, the first eligible one in key order, by sending the round
    /// name and that bonus's progress string. The local flags are not changed here.
    /// </summary>
    public virtual void RecvBonus()
    {
        foreach (int id in RoundBonusID.Keys)
        {
            //存在可领取 且 未领取
            if ((RoundBonusID[id] & 1) == 1 && (RoundBonusID[id] & 2) != 2)
            {
                string freePos = Logic.ContainerM.GetFreePos(Logic.ME.user, 1);

                // An item reward needs one free bag slot; without one a message is shown and
                // nothing is sent.
                if (HasItemsBonus(id) && string.IsNullOrEmpty(freePos))
                {
                    MessageM.ShowMessage(L.InstanceMapRound_1);
                    return;
                }

                string val = Logic.InstanceM.GetRoundProgress(id);
                Logic.Operation.CmdInstaceBonus.Go(Cn(), val);

                break;
            }
        }
    }

    /// <summary>
    /// A bonus counts as an item reward when its reward mapping has a "class_id" key; a null value
    /// or null mapping means no item.
    /// </summary>
    private bool HasItemsBonus(int id)
    {
        var value = Logic.InstanceM.GetRoundBonusCount(id);
        if (value != null && value.AsMapping != null)
        {
            foreach (string key in value.AsMapping.Keys)
            {
                if (key == "class_id")
                {
                    return true;
                }
            }
        }

        return false;
    }

    public bool HasRecvBonus()
    {
        // The loop variable holds flag values, not ids. Returns true only when every value has bit
        // 2 set, so an empty dictionary also returns true.
        foreach (int id in RoundBonusID.Values)
        {
            //未领取
            if ((id & 2) != 2) 
            {
                return false;
            }
        }
        return true;
    }

    public virtual List<string> GetRoundBonusDesc()
    {

        List<string> descList = new List<string>();
        foreach (var id in RoundBonusID.Keys)
        {
            string descforMulti = string.Empty;
            string progressColor = string.Empty;//副本进度状态
            string boxColor = string.Empty;//副本可获得宝箱 该字段在未领取和已领取时 显示作为颜色起作用
            string rewardColor = string.Empty; //描述及奖励
            string awardStr = string.Empty;
            string str = Logic.InstanceM.GetRoundProgress(id);
            // Progress and box colors follow the progress string; if it matches none of the three
            // localized states, both stay empty.
            if (str.Equals(L.InstanceMapRound_2))
            {
                boxColor = progressColor = "[46bfb8]";
            }
            else if (str.Equals(L.InstanceMapRound_3))
            {
                boxColor = progressColor = "[ffc75a]";
            }
            else if (str.Equals(L.InstanceMapRound_4))
            {
                boxColor = progressColor = "[df624d]";
            }

            // A claimed bonus shows its reward in the box color, a claimable one in gray, and one
            // that is neither grays out both reward and box.
            if ((RoundBonusID[id] & 2) == 2)
            {
                rewardColor = boxColor;
            }
            else if ((RoundBonusID[id] & 1) == 1)
            {
                rewardColor = "[8e8e8e]";
            }
            else
            {
                rewardColor = boxColor = "[8e8e8e]";
            }

            int amount = 0;
            int j = 0;
            var valueCount = Logic.InstanceM.GetRoundBonusCount(id);
           
            // countnum and j decide the separator: every reward except the last mapping entry gets
            // a trailing space, e.g. gold 100 and exp 50 give "<gold name>+100 <exp name>+50". An
            // item entry adds only its name but still advances j.
            var countnum = (valueCount != null && valueCount.AsMapping != null) ? valueCount.AsMapping.Count : 0;

            if (valueCount != null && valueCount.AsMapping != null)
            {
                foreach (string key in valueCount.AsMapping.Keys)
                {
                    if (key == "class_id")
                    {
                        int itemid = valueCount.AsMapping[key].AsInt;
                        awardStr = string.Format("{0}{1}", awardStr, Logic.ItemM.GetItemName(itemid));
                    }
                    else
                    {
                        string targetName = Logic.RewardM.GetTargetName(key);
                        // When RewardM has no display name for the activity chip key, the
                        // activity's own chip name is used.
                        if (string.IsNullOrEmpty(targetName) && key == "ac_ins_chip")
                            targetName = Logic.ActivityM.GetActivityChipCn();

                        amount = valueCount.AsMapping[key].AsInt;
                        if (j < countnum - 1)
                        {
                            awardStr = string.Format("{0}{1}+{2} ", awardStr, targetName, amount);
                        }
                        else
                        {
                            awardStr = string.Format("{0}{1}+{2}", awardStr, targetName, amount);
                        }
                    } 
                    j++;
                }
            }

            descList.Add(string.Format(L.InstanceMapRound_5, progressColor, str,boxColor, Logic.InstanceM.GetRoundBonusDesc(id), rewardColor, awardStr));
        }
        return descList;
    }

    /// <summary>
    /// True if any bonus whose progress string equals statusName has all bits of status set. A
    /// status of 0 matches any bonus with that progress.
    /// </summary>
    public bool CheckStatus(string statusName, int status)
    {
        foreach (int id in RoundBonusID.Keys)
        {
            if (Logic.InstanceM.GetRoundProgress(id).Equals(statusName))
            {
                if ((RoundBonusID[id] & status) == status)  
                {
                    return true;
                }
            }
        }
        return false;
    }


}

/// <summary>
/// Rounds named directly by the caller, with no abyss or demon row. Inherited members that are not
/// overridden, such as step (-1), MopupRemain and En, still take the regular-instance paths and the
/// static instance name.
/// </summary>
public  class InstanceNationalDay : InstanceMapRound
{

    private string cnInstanceName;
    public int lv = 0;
    public string ParentName;
    public InstanceNationalDay() { }

    /// <summary>
    /// The parameterless base constructor runs first and leaves RoundBonusID empty. The ids are
    /// filled after cnInstanceName is set, because the overridden Cn() returns it.
    /// </summary>
    public InstanceNationalDay(string cnInstanceName, int index,string parentName)
    {
        this.cnInstanceName = cnInstanceName;
        this.index = index;
        this.ParentName = parentName;
        List<int> bonusIDs = Logic.InstanceM.GetRoundBonusIDByName(Cn());
        foreach (int id in bonusIDs)
        {
            RoundBonusID.Add(id, 0);
        }
    }

    public override string Cn()
    {
        return cnInstanceName;
    }

    public override int Level
    {
        get
        {
           // Level and Vigor come from the instance config row found by this round's name, not
           // from En.
           return  GameConfig_instance.FindByName(cnInstanceName).Query<int>("request_level");
           
        }
    }

    public override int Vigor
    {
        get
        {
            return GameConfig_instance.FindByName(cnInstanceName).Query<int>("vigor");
        }
    }



    public override bool EnterEnable
    {
        get
        {
            // Entry needs an active festival activity of one of the four listed types. ac_ins_cp
            // is the highest enterable index, lowered by 5 for the two second-stage parents: with
            // cp 7 under "Anniversary2", indices 0 to 2 are open, and index 0 is also open when
            // the attribute is missing.
            if (Logic.InstanceM.isFestivalActivity())
            {

                //周年庆
                if (Logic.ActivityM.curFestivalType ==  Logic.ActivityM.FestivalType.Anniversary || Logic.ActivityM.curFestivalType == Logic.ActivityM.FestivalType.None ||
               Logic.ActivityM.curFestivalType == Logic.ActivityM.FestivalType.ChristmasDay || Logic.ActivityM.curFestivalType == Logic.ActivityM.FestivalType.SpringDay)
                {
                    int cp = Logic.ME.user.Query<int>("ac_ins_cp");
                    if(ParentName == "Anniversary2")
                    {
                        cp -= 5;
                    }
                    if (ParentName == "SpringFestival2")
                    {
                        cp -= 5;
                    }
                    if ((Logic.ME.user.Query("ac_ins_cp") == null && index == 0) || index <= cp)
                    {
                       return true;
                    }
                }
            }
            return false;
        }
    }

    public override int Icon
    {
        get
        {
            // The icon comes from the same rno2instance config row that PanelIconPath reads, found
            // by name.
            return GameConfig_rno2instance.instance.FindByKey("instance", cnInstanceName).Query<int>("icon");
           
        
        }
    }

    public override string Title
    {
        get
        {
           // The title is simply the round name.
           return cnInstanceName;
        }
    }

  


}
