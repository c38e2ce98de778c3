/*
 * Keeps cards whose ChantCount passes the comparison built from op, with the card's count as the
 * left operand and the fixed constructor parameter as the right.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Wizard.Battle;

public class SkillParameterChantCountFilter : ISkillCardFilter
{
	private readonly int parameter;

	private readonly Func<int, int, bool> m_compareFunc;

	public SkillParameterChantCountFilter(int parameter, string op)
	{
		this.parameter = parameter;
		m_compareFunc = SkillCompareFuncCreator.Create(op);
	}

	public IEnumerable<IReadOnlyBattleCardInfo> Filtering(IEnumerable<IReadOnlyBattleCardInfo> cards, SkillOptionValue option)
	{
		// The threshold is fixed at construction, unlike the cost, life, offense and id filters,
		// which parse theirs through the option.
		return cards.Where((IReadOnlyBattleCardInfo c) => m_compareFunc(c.ChantCount, parameter));
	}
}
