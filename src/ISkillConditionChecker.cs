/// <summary>
/// Tests a skill condition on a self and opponent pair, with a separate test before play.
/// </summary>
public interface ISkillConditionChecker
{
	bool IsAdditionalEffect { get; }

	bool IsRight(BattlePlayerReadOnlyInfoPair playerInfoPair, SkillConditionCheckerOption option);

	bool IsRightPrePlay(BattlePlayerReadOnlyInfoPair playerInfoPair, SkillConditionCheckerOption option);
}
