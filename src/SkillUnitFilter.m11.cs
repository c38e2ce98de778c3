/*
 * Keeps unit cards by passing the public static IsUnit predicate to Where as a method group.
 */
using System.Collections.Generic;
using System.Linq;
using Wizard.Battle;

public class SkillUnitFilter : ISkillCardFilter
{
	public IEnumerable<IReadOnlyBattleCardInfo> Filtering(IEnumerable<IReadOnlyBattleCardInfo> cards, SkillOptionValue option)
	{
		return cards.Where(IsUnit);
	}

	/// <summary>
	/// Public and static, so it can serve as a predicate on its own without a filter instance.
	/// </summary>
	public static bool IsUnit(IReadOnlyBattleCardInfo card)
	{
		return card.IsUnit;
	}
}
