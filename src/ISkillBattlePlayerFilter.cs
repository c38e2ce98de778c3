using System.Collections.Generic;

/// <summary>
/// Chooses players from a self and opponent pair; SkillBase keeps one as its condition filter.
/// </summary>
public interface ISkillBattlePlayerFilter
{
	IEnumerable<IBattlePlayerReadOnlyInfo> Filtering(BattlePlayerReadOnlyInfoPair playerInfoPair);
}
