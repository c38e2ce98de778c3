/*
 * Keeps cards whose Tribe equals the tribe type fixed at construction; a card matches only when
 * its value is exactly equal to that type.
 */
using System.Collections.Generic;
using System.Linq;
using Wizard.Battle;

public class SkillTribeFilter : ISkillCardFilter
{
	private CardBasePrm.TribeType m_type;

	public SkillTribeFilter(CardBasePrm.TribeType type)
	{
		this.m_type = type;
	}

	public IEnumerable<IReadOnlyBattleCardInfo> Filtering(IEnumerable<IReadOnlyBattleCardInfo> cards, SkillOptionValue option)
	{
		return cards.Where(c => c.Tribe == this.m_type);
	}
}
