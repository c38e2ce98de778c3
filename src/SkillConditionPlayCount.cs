/*
 * Condition that compares the own player's played-card count for this turn against a fixed count,
 * using a comparison built from the op text, and it is flagged as an additional effect.
 */
using System;
using Wizard;

public class SkillConditionPlayCount : ISkillConditionChecker
{
	private readonly int m_count;

	private readonly Func<int, int, bool> m_compareFunc;

	public bool IsAdditionalEffect => true;

	public SkillConditionPlayCount(int count, string op)
	{
		m_count = count;
		m_compareFunc = SkillCompareFuncCreator.Create(op);
	}

	public bool IsRight(BattlePlayerReadOnlyInfoPair playerInfoPair, SkillConditionCheckerOption option)
	{
		return m_compareFunc(playerInfoPair.ReadOnlySelf.TurnPlayCardCount, m_count);
	}

	public bool IsRightPrePlay(BattlePlayerReadOnlyInfoPair playerInfoPair, SkillConditionCheckerOption option)
	{
		// Before play, the card being played is not yet counted, so the threshold drops by one:
		// with count 3, the current count is compared against 2.
		return m_compareFunc(playerInfoPair.ReadOnlySelf.TurnPlayCardCount, m_count - 1);
	}
}
