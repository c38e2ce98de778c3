namespace Wizard
{
	/// <summary>
	/// The player's account data the game keeps for the session.
	/// </summary>
	public static class PlayerStaticData
	{
		public static string UserName = "";
	}
}
