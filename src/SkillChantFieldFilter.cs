/*
 * Keeps only cards whose IsChantField flag is set; Where is lazy, so each flag is read only when
 * the result is enumerated.
 */
using System.Collections.Generic;
using System.Linq;
using Wizard.Battle;

public class SkillChantFieldFilter : ISkillCardFilter
{
	public IEnumerable<IReadOnlyBattleCardInfo> Filtering(IEnumerable<IReadOnlyBattleCardInfo> cards, SkillOptionValue option)
	{
		return cards.Where((IReadOnlyBattleCardInfo c) => c.IsChantField);
	}
}
