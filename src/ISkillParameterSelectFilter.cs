using System.Collections.Generic;
using Wizard.Battle;

/// <summary>
/// Maps read-only card views to a sequence of integer values.
/// </summary>
public interface ISkillParameterSelectFilter
{
	IEnumerable<int> Filtering(IEnumerable<IReadOnlyBattleCardInfo> cardInfos);
}
