/*
 * Keeps cards whose Cost passes the comparison built from op; the threshold is parsed from stored
 * text through the option on each Filtering call, so one filter can use different thresholds per
 * call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Wizard.Battle;

public class SkillParameterCostFilter : ISkillCardFilter
{
	private readonly string m_parameterText;

	private readonly Func<int, int, bool> m_compareFunc;

	public SkillParameterCostFilter(string parameterText, string op)
	{
		m_parameterText = parameterText;
		m_compareFunc = SkillCompareFuncCreator.Create(op);
	}

	public IEnumerable<IReadOnlyBattleCardInfo> Filtering(IEnumerable<IReadOnlyBattleCardInfo> cards, SkillOptionValue option)
	{
		// Parsed once per call before the lazy Where, so every card in one result is tested
		// against the same value.
		int value = option.ParseInt(m_parameterText);
		return cards.Where((IReadOnlyBattleCardInfo c) => m_compareFunc(c.Cost, value));
	}

	/// <summary>
	/// Returns the raw text that Filtering hands to ParseInt.
	/// </summary>
	public string GetParameterText()
	{
		return m_parameterText;
	}
}
