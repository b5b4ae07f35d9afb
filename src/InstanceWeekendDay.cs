/*
 * Describes one round of a weekend activity instance. Its level, vigor cost, icon and title come
 * from config tables looked up by the display name given at construction. The constructor also
 * seeds RoundBonusID with every bonus ID for that name, each mapped to zero. Entry is allowed only
 * during an enabled weekend scene, using the player's weekend progress offset by the parent stage.
 */
using Logic;
using Logic.LPC;

public class InstanceWeekendDay : InstanceMapRound
{
	private string cnInstanceName;
	public int lv;
	public string ParentName;
	
	public InstanceWeekendDay(){}
	
	public InstanceWeekendDay(string cnInstanceName,int index,string parentName)
	{
		this.cnInstanceName = cnInstanceName;
		this.index = index;
		ParentName = parentName;
		
		System.Collections.Generic.List<int> list = InstanceM.GetRoundBonusIDByName(Cn());
		foreach (int i in list)
		{
			RoundBonusID.Add(i,0);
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
			return GameConfig_instance.FindByName(cnInstanceName).Query<int>("request_level");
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
			if(ActivitySceneM.curASType == ActivitySceneM.ActivitySceneType.WEEKEND && ActivitySceneM.weekendEnable)
			{
				int vlaue = ME.user.Query<int>("weekend_cp");
				
				if(ParentName == "Weekendday2")
				{
					vlaue -= 5;
				}
				else if(ParentName == "Weekendday3")
				{
					vlaue -= 10;
				}
				else if(ParentName == "Weekendday4")
				{
					vlaue -= 15;
				}
				// Progress is shifted down by 5 per stage after the first. For example, weekend_cp
				// 12 under Weekendday3 gives 2, so rounds 0 to 2 open. With no stored value, round
				// 0 still opens.
				if(ME.user.Query("weekend_cp") == null && index == 0 || index <= vlaue)
				{
					return true;
				}
				else
					return false;
			}
			else
				return false;
		}
	}
	
	// icon和title
	public override int Icon
	{
		get
		{
			return GameConfig_rno2instance.instance.FindByKey("instance",cnInstanceName).Query<int>("icon");
		}
	}
	
	public override string Title
	{
		get
		{
			return cnInstanceName;
		}
	}
}
