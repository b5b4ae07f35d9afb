/*
 * Maps gangLevel to a count: 3, 5 or 7 up to 6, then 9, 11, and finally 13 for levels 9 and above.
 */
using Logic.LPC;
public partial class ScriptM
{
	private static object CALC_HUMAN_OPEN_PAGES(int gangLevel)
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
			return 9;
		}
		if (gangLevel < 9)
		{
			return 11;
		}
		return 13;
	}
}
