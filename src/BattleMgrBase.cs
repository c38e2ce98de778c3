public class BattleMgrBase
{
	private static BattleMgrBase m_Ins;

	public static bool isRandomDraw = true;

	private uint m_RandomState;

	public BattleMgrBase(int randomSeed)
	{
		m_RandomState = (uint)randomSeed;
		m_Ins = this;
	}

	public static BattleMgrBase GetIns()
	{
		return m_Ins;
	}

	/// <summary>
	/// A number from 0 to max - 1, from a fixed linear congruential sequence, so every client
	/// given the same seed draws the same numbers.
	/// </summary>
	public int StableRandom(int max)
	{
		m_RandomState = m_RandomState * 1664525u + 1013904223u;
		return (int)((ulong)m_RandomState * (ulong)max >> 32);
	}
}
