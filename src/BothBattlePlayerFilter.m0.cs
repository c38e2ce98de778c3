/*
 * Yields both players' read-only info, the own player first and then the opponent, so a skill can
 * consider both sides.
 */
using System.Collections.Generic;
using Wizard;

public class BothBattlePlayerFilter : ISkillBattlePlayerFilter
{
	public IEnumerable<IBattlePlayerReadOnlyInfo> Filtering(BattlePlayerReadOnlyInfoPair playerInfoPair)
	{
		yield return playerInfoPair.ReadOnlySelf;
		yield return playerInfoPair.ReadOnlyOpponent;
	}
}
