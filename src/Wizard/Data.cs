namespace Wizard
{
	/// <summary>
	/// Data the game has loaded or received.
	/// </summary>
	public static class Data
	{
		/// <summary>The text table; null until GameMgr's boot loads it.</summary>
		public static SystemText SystemText;

		/// <summary>The my-page answer; its data is null until the answer is set.</summary>
		public static MyPageData MyPage = new MyPageData();
	}
}
