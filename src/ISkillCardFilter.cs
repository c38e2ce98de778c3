using System.Collections.Generic;
using Wizard.Battle;

/// <summary>
/// Narrows a sequence of read-only card views using a SkillOptionValue.
/// </summary>
public interface ISkillCardFilter
{
	IEnumerable<IReadOnlyBattleCardInfo> Filtering(IEnumerable<IReadOnlyBattleCardInfo> cards, SkillOptionValue option);
}
