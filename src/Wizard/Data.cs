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
		/// <summary>A deck the game server gave for a deck code: its class and its cards.</summary>
		public class DeckCodeData
		{
			public int clan_id;
			public int[] card_ids;
		}

		/// <summary>The deck of the last deck code looked up; GetDeckDataFromCodeTask fills it.</summary>
		public static DeckCodeData DeckDataFromDeckCode;
	}
}
