/*
 * Returns how many cards the sequence holds, so an empty sequence gives 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Wizard.Battle;

public class SkillCardCountFilter
{
	public int Filtering(IEnumerable<IReadOnlyBattleCardInfo> cards)
	{
		return cards.Count();
	}
}
