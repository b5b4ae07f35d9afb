using Logic;

/// <summary>
/// One round of a wilderness (moor) chapter, named by its instance row. The chapter's progress is its
/// half-byte in moor_cp (InstanceM.GetMoorInstanceProgress, slot = the chapter's moor "order"):
/// MOORLOCK keeps every round shut, MOORUNLOCK opens the first one, and a count of finished rounds
/// opens those and the next.
/// </summary>
public class InstanceWilderRound : InstanceMapRound
{
	private string cnInstanceName;
	public string ParentName;

	public InstanceWilderRound() {}

	public InstanceWilderRound(string cnInstanceName, int index, string parentName)
	{
		this.cnInstanceName = cnInstanceName;
		this.index = index;
		ParentName = parentName;

		System.Collections.Generic.List<int> list = InstanceM.GetRoundBonusIDByName(Cn());
		foreach (int i in list)
		{
			RoundBonusID.Add(i, 0);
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

	public override int Icon
	{
		get
		{
			return GameConfig_rno2instance.instance.FindByKey("instance", cnInstanceName).Query<int>("icon");
		}
	}

	public override string Title
	{
		get
		{
			return cnInstanceName;
		}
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
