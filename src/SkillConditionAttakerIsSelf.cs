/*
 * Condition that holds only when the attacker carried in the option is the owner card given to the
 * constructor, and pre-play checks use the same test.
 */
using Wizard;

public class SkillConditionAttakerIsSelf : ISkillConditionChecker
{
	private BattleCardBase m_ownerCard;

	/// <summary>
	/// Reports false, so this check does not count as an additional effect.
	/// </summary>
	public bool IsAdditionalEffect => false;

	public SkillConditionAttakerIsSelf(BattleCardBase ownerCard)
	{
		m_ownerCard = ownerCard;
	}

	public bool IsRight(BattlePlayerReadOnlyInfoPair playerInfoPair, SkillConditionCheckerOption option)
	{
		return m_ownerCard == option.AttackerCard;
	}

	public bool IsRightPrePlay(BattlePlayerReadOnlyInfoPair playerInfoPair, SkillConditionCheckerOption option)
	{
		return IsRight(playerInfoPair, option);
	}
}
