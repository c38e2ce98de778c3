using System.Collections.Generic;
using Wizard.Battle;

/// <summary>
/// Collects card views from the given players using condition checker options.
/// </summary>
public interface ISkillTargetFilter
{
	IEnumerable<IReadOnlyBattleCardInfo> Filtering(IEnumerable<IBattlePlayerReadOnlyInfo> battlePlayerInfos, SkillConditionCheckerOption option);
}
