public partial class ScriptM
{
	/// <summary>
	/// Returns the smallest of 3, 5, 7, 8 and 9 that exceeds gangLevel, or 9 once gangLevel reaches
	/// 9.
	/// </summary>
	private static object CALC_HUMAN_NEXT_PAGE_LEVEL(int gangLevel)
	{
		if (gangLevel < 3)
		{
			return 3;
		}
		if (gangLevel < 5)
		{
			return 5;
		}
		if (gangLevel < 7)
		{
			return 7;
		}
		if (gangLevel < 8)
		{
			return 8;
		}
		if (gangLevel < 9)
		{
			return 9;
		}
		return 9;
	}
}
