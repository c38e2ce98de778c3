/*
 * Keeps field cards that are not chant fields; a card must pass both checks to be kept.
 */
using System.Collections.Generic;
using System.Linq;
using Wizard.Battle;

public class SkillNotChantFieldFilter : ISkillCardFilter
{
	public IEnumerable<IReadOnlyBattleCardInfo> Filtering(IEnumerable<IReadOnlyBattleCardInfo> cards, SkillOptionValue option)
	{
		return cards.Where((IReadOnlyBattleCardInfo c) => c.IsField && !c.IsChantField);
	}
}
