using Logic;

/// <summary>
/// One round of a wilderness (moor) chapter, named by its instance row: a stage like a weekend
/// day's (InstanceWeekendDay), opened by the chapter's progress instead. The chapter's progress is its
/// half-byte in moor_cp (InstanceM.GetMoorInstanceProgress, slot = the chapter's moor "order"):
/// MOORLOCK keeps every round shut, MOORUNLOCK opens the first one, and a count of finished rounds
/// opens those and the next.
/// </summary>
public class InstanceWilderRound : InstanceWeekendDay
{
	public InstanceWilderRound() {}

	public InstanceWilderRound(string cnInstanceName, int index, string parentName) : base(cnInstanceName, index, parentName)
	{
	}

	public override bool EnterEnable
	{
		get
		{
			// ParentName is the chapter's en name; a name without an en row is already the cn one.
			IRow nameRow = GameConfig_instance_name.instance.FindByKey("en", ParentName);
			string chapter = nameRow == null ? ParentName : nameRow.Query<string>("cn");
			IRow moor = GameConfig_moor.instance.FindByKey("chapter", chapter);
			if (moor == null) return false;
			int progress = InstanceM.GetMoorInstanceProgress(moor.Query<int>("order"));
			if (progress == InstanceM.MOORLOCK) return false;
			if (progress == InstanceM.MOORUNLOCK) return index == 0;
			return index <= progress;
		}
	}
}
