/// <summary>
/// Jigsaw activity kinds with fixed values, from None at 0 to WorldCup at 7.
/// </summary>
public enum JigsawActivityType{
	None		= 0,
	National	= 1,
	Christmas	= 2,
	GangMedal	= 3,
	Spring		= 4,
	Tournament	= 5,
	CrossWar	= 6,
	WorldCup	= 7
};
