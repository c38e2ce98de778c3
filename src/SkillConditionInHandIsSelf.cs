/*
 * Condition that holds when the option's InHandCard collection contains the owner card given to
 * the constructor; pre-play checks use the same test.
 */
using System.Linq;
using Wizard;

public class SkillConditionInHandIsSelf : ISkillConditionChecker
{
	private BattleCardBase m_ownerCard;

	public bool IsAdditionalEffect => false;

	public SkillConditionInHandIsSelf(BattleCardBase ownerCard)
	{
		m_ownerCard = ownerCard;
	}

	public bool IsRight(BattlePlayerReadOnlyInfoPair playerInfoPair, SkillConditionCheckerOption option)
	{
		// Without a hand collection the condition fails instead of throwing.
		if (option.InHandCard == null)
		{
			return false;
		}
		// An empty collection gives false, as does one that holds only other cards.
		return option.InHandCard.Any((BattleCardBase s) => s == m_ownerCard);
	}

	public bool IsRightPrePlay(BattlePlayerReadOnlyInfoPair playerInfoPair, SkillConditionCheckerOption option)
	{
		return IsRight(playerInfoPair, option);
	}
}
