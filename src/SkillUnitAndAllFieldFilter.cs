/*
 * Keeps cards that are either units or fields; a card that is both is kept once.
 */
using System.Collections.Generic;
using System.Linq;
using Wizard.Battle;

public class SkillUnitAndAllFieldFilter : ISkillCardFilter
{
	public IEnumerable<IReadOnlyBattleCardInfo> Filtering(IEnumerable<IReadOnlyBattleCardInfo> cards, SkillOptionValue option)
	{
		return cards.Where((IReadOnlyBattleCardInfo c) => c.IsUnit || c.IsField);
	}
}
