/*
 * Drops every card flagged CantBeFocusedSkill and keeps only cards without that flag, reading each
 * flag lazily.
 */
using System.Collections.Generic;
using System.Linq;
using Wizard.Battle;

public class SkillSelectableCardFilter : ISkillCardFilter
{
	public IEnumerable<IReadOnlyBattleCardInfo> Filtering(IEnumerable<IReadOnlyBattleCardInfo> cards, SkillOptionValue option)
	{
		return cards.Where((IReadOnlyBattleCardInfo c) => !c.CantBeFocusedSkill);
	}
}
