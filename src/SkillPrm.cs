/// <summary>
/// Holds a self and an opponent player view and hands them out as a new
/// BattlePlayerReadOnlyInfoPair on each CreateInfoPair call.
/// </summary>
public class SkillPrm
{
	private readonly IBattlePlayerReadOnlyInfo m_self;

	private readonly IBattlePlayerReadOnlyInfo m_opponent;

	public SkillPrm(IBattlePlayerReadOnlyInfo self, IBattlePlayerReadOnlyInfo opponent)
	{
		m_self = self;
		m_opponent = opponent;
	}

	public BattlePlayerReadOnlyInfoPair CreateInfoPair()
	{
		return new BattlePlayerReadOnlyInfoPair(m_self, m_opponent);
	}
}
