/*
 * Passes the card sequence through unchanged, so a skill using this filter considers every card it
 * is given.
 */
using System.Collections.Generic;
using Wizard.Battle;

public class SkillAllCardFilter : ISkillCardFilter
{
	public IEnumerable<IReadOnlyBattleCardInfo> Filtering(IEnumerable<IReadOnlyBattleCardInfo> cards, SkillOptionValue option)
	{
		return cards;
	}
}
