/*
 * Keeps only cards whose IsField flag is set; Where is lazy, so each flag is read only when the
 * result is enumerated.
 */
using System.Collections.Generic;
using System.Linq;
using Wizard.Battle;

public class SkillFieldFilter : ISkillCardFilter
{
	public IEnumerable<IReadOnlyBattleCardInfo> Filtering(IEnumerable<IReadOnlyBattleCardInfo> cards, SkillOptionValue option)
	{
		return cards.Where((IReadOnlyBattleCardInfo c) => c.IsField);
	}
}
