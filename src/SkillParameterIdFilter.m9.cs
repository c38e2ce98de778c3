/*
 * Keeps cards whose base card id passes the comparison built from op, against a threshold parsed
 * from the stored text through the option on each Filtering call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Wizard.Battle;

public class SkillParameterIdFilter : ISkillCardFilter
{
	private readonly string m_parameterText;

	private readonly Func<int, int, bool> m_compareFunc;

	public SkillParameterIdFilter(string parameterText, string op)
	{
		m_parameterText = parameterText;
		m_compareFunc = SkillCompareFuncCreator.Create(op);
	}

	public IEnumerable<IReadOnlyBattleCardInfo> Filtering(IEnumerable<IReadOnlyBattleCardInfo> cards, SkillOptionValue option)
	{
		// Parsed once per call before the lazy Where, so every card in one result is tested
		// against the same value.
		int value = option.ParseInt(m_parameterText);
		return cards.Where((IReadOnlyBattleCardInfo c) => m_compareFunc(c.BaseParameter.BaseCardId, value));
	}
}
