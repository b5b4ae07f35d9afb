namespace Logic
{
	/// <summary>
	/// Experience a user or a pet needs to pass a level. The project holds neither the table nor a
	/// formula for it (see README); until one exists the need is UNKNOWN_EXP.
	/// </summary>
	public static class ExpM
	{
		public const int UNKNOWN_EXP = 0;

		public static int GetUserExp(int level)
		{
			return UNKNOWN_EXP;
		}

		public static int GetPetExp(int level)
		{
			return UNKNOWN_EXP;
		}
	}
}
