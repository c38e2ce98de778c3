/*
 * Keeps cards whose IsEvolution flag equals the value fixed at construction, so passing true
 * selects evolved cards and passing false selects non-evolved ones.
 */
using System.Collections.Generic;
using System.Linq;
using Wizard.Battle;

public class SkillEvolutionCardFilter : ISkillCardFilter
{
	private readonly bool m_isEvolution;

	public SkillEvolutionCardFilter(bool isEvolution)
	{
		m_isEvolution = isEvolution;
	}

	public IEnumerable<IReadOnlyBattleCardInfo> Filtering(IEnumerable<IReadOnlyBattleCardInfo> cards, SkillOptionValue option)
	{
		return cards.Where((IReadOnlyBattleCardInfo c) => c.IsEvolution == m_isEvolution);
	}
}
