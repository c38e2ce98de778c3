/*
 * Three interchangeable filters each map every card info to one integer, keeping input order:
 * remaining life, spell charge count or chant count. Each result is a lazy LINQ projection, so an
 * empty input gives an empty sequence and the values are read only when it is enumerated.
 */
using System.Collections.Generic;
using System.Linq;
using Wizard.Battle;

//残り体力でカード操作対象フィルター
public class SkillParameterSelectLifeFilter : ISkillParameterSelectFilter
{
	public IEnumerable<int> Filtering(IEnumerable<IReadOnlyBattleCardInfo> cardInfos)
	{
		return cardInfos.Select(c => c.Life);
	}
}

//スペルの使用できる回数でカード操作対象フィルター
public class SkillParameterSelectChargeCountFilter : ISkillParameterSelectFilter
{
	public IEnumerable<int> Filtering(IEnumerable<IReadOnlyBattleCardInfo> cardInfos)
	{
		return cardInfos.Select(c => c.SpellChargeCount);
	}
}
//チャントを唱えられる数でカード操作対象フィルター
public class SkillParameterSelectChantCountFilter : ISkillParameterSelectFilter
{
	public IEnumerable<int> Filtering(IEnumerable<IReadOnlyBattleCardInfo> cardInfos)
	{
		return cardInfos.Select(c => c.ChantCount);
	}
}
