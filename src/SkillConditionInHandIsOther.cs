/*
 * Condition that holds when the option's InHandCard collection contains at least one card other
 * than the owner card given to the constructor; pre-play checks use the same test.
 */
using System.Linq;
using Wizard;

public class SkillConditionInHandIsOther : ISkillConditionChecker
{
	private BattleCardBase m_ownerCard;

	public bool IsAdditionalEffect => false;

	public SkillConditionInHandIsOther(BattleCardBase ownerCard)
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
		// An empty collection gives false, and so does one holding only the owner card.
		return option.InHandCard.Any((BattleCardBase s) => s != m_ownerCard);
	}

	public bool IsRightPrePlay(BattlePlayerReadOnlyInfoPair playerInfoPair, SkillConditionCheckerOption option)
	{
		return IsRight(playerInfoPair, option);
	}
}
