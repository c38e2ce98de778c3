/// <summary>
/// Pairs a skill's SkillPrm with the player filter used for its conditions; both are fixed at
/// construction.
/// </summary>
public class SkillBase
{
	public SkillBase(SkillPrm skillPrm, ISkillBattlePlayerFilter conditionBattlePlayerFilter)
	{
		SkillPrm = skillPrm;
		ConditionBattlePlayerFilter = conditionBattlePlayerFilter;
	}

	public SkillPrm SkillPrm { get; private set; }

	public ISkillBattlePlayerFilter ConditionBattlePlayerFilter { get; private set; }
}
