/*
 * Maps each input card, lazily and in order, to whatever its AbilityCostReduceCard property
 * returns, giving exactly one output per input card.
 */
using System.Collections.Generic;
using Wizard.Battle;

public class SkillAbilitySpellChargeFilter : ISkillCardFilter
{
	public IEnumerable<IReadOnlyBattleCardInfo> Filtering(IEnumerable<IReadOnlyBattleCardInfo> cards, SkillOptionValue option)
	{
		foreach (IReadOnlyBattleCardInfo card in cards)
		{
			yield return card.AbilityCostReduceCard;
		}
	}
}
