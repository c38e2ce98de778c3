using System.Collections.Generic;

/// <summary>
/// Gives a count for an option and narrows battle cards using that option.
/// </summary>
public interface ISkillSelectFilter
{
	int CalcCount(SkillOptionValue option);

	IEnumerable<BattleCardBase> Filtering(IEnumerable<BattleCardBase> cards, SkillOptionValue option);
}
