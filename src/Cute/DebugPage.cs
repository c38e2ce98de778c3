namespace Cute
{
	/// <summary>
	/// Debug page values; the battle opening marks its start and end in m_BattleOPTimeType.
	/// </summary>
	public class DebugPage
	{
		public enum CalcChangeTimeType
		{
			START,
			END,
		}

		public CalcChangeTimeType m_BattleOPTimeType;
	}
}
