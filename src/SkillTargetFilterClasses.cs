/*
 * Target filters gather candidate card infos for a skill condition from the given players: class
 * and in-play cards, deck, hand or returned cards, each flattened across every player in order.
 * Owner-based variants keep or drop the owning card by reference, and the attack variants yield at
 * most the attacker or attack target taken from the option. Outside the attack variants the option
 * argument is ignored.
 */
using System.Linq;
using System.Collections.Generic;
using Wizard.Battle;

/// <summary>探すのは、フィールドの中(クラス含む)</summary>
public class SkillTargetInPlayFilter : ISkillTargetFilter
{
	public IEnumerable<IReadOnlyBattleCardInfo> Filtering(IEnumerable<IBattlePlayerReadOnlyInfo> battlePlayerInfos, SkillConditionCheckerOption option)
	{
		// SelectMany concatenates each player's class and in-play cards, so with two players the
		// first player's cards come before the second's.
		return battlePlayerInfos.SelectMany(p => p.SkillInfoClassAndInPlayCards);
	}
}

/// <summary>探すのは、デッキの中</summary>
public class SkillTargetDeckFilter : ISkillTargetFilter
{
	public IEnumerable<IReadOnlyBattleCardInfo> Filtering(IEnumerable<IBattlePlayerReadOnlyInfo> battlePlayerInfos, SkillConditionCheckerOption option)
	{
		return battlePlayerInfos.SelectMany(p => p.SkillInfoDeckCards);
	}
}

/// <summary>探すのは、手札の中</summary>
public class SkillTargetHandFilter : ISkillTargetFilter
{
	public IEnumerable<IReadOnlyBattleCardInfo> Filtering(IEnumerable<IBattlePlayerReadOnlyInfo> battlePlayerInfos, SkillConditionCheckerOption option)
	{
		return battlePlayerInfos.SelectMany(p => p.SkillInfoHandCards);
	}
}

/// <summary>探すのは、手札の中で自分以外</summary>
public class SkillTargetHandOtherSelfFilter : ISkillTargetFilter
{
	private readonly IReadOnlyBattleCardInfo m_ownerCard;

	public SkillTargetHandOtherSelfFilter(IReadOnlyBattleCardInfo ownerCard)
	{
		this.m_ownerCard = ownerCard;
	}

	public IEnumerable<IReadOnlyBattleCardInfo> Filtering(IEnumerable<IBattlePlayerReadOnlyInfo> battlePlayerInfos, SkillConditionCheckerOption option)
	{
		// The owner is an interface-typed reference, so != compares identity and removes only that
		// exact instance; an owner not in the hand changes nothing.
		return battlePlayerInfos.SelectMany(p => p.SkillInfoHandCards).Where(c => c != m_ownerCard);
	}
}

/// <summary>探すのは、自分自身</summary>
public class SkillTargetSelfFilter : ISkillTargetFilter
{
	private readonly IReadOnlyBattleCardInfo m_ownerCard;

	public SkillTargetSelfFilter(IReadOnlyBattleCardInfo ownerCard)
	{
		this.m_ownerCard = ownerCard;
	}

	public IEnumerable<IReadOnlyBattleCardInfo> Filtering(IEnumerable<IBattlePlayerReadOnlyInfo> battlePlayerInfos, SkillConditionCheckerOption option)
	{
		// Yields the owner whatever zone it is in and whatever players are passed, even when the
		// player sequence is empty.
		yield return m_ownerCard;
	}
}


/// <summary>探すのは、フィールドの中(クラス含む)の自分自身</summary>
public class SkillTargetInPlaySelfFilter : ISkillTargetFilter
{
	private readonly IReadOnlyBattleCardInfo m_ownerCard;

	public SkillTargetInPlaySelfFilter(IReadOnlyBattleCardInfo ownerCard)
	{
		this.m_ownerCard = ownerCard;
	}

	public IEnumerable<IReadOnlyBattleCardInfo> Filtering(IEnumerable<IBattlePlayerReadOnlyInfo> battlePlayerInfos, SkillConditionCheckerOption option)
	{
		var cards = battlePlayerInfos.SelectMany(p => p.SkillInfoClassAndInPlayCards);
		// Unlike the plain self filter, the result is empty when the owner is not among the class
		// and in-play cards.
		return cards.Where(c => c == m_ownerCard);
	}
}

/// <summary>探すのは、フィールドの中で自分以外</summary>
public class SkilltargetInPlayOtherSelfFilter : ISkillTargetFilter
{
	private readonly IReadOnlyBattleCardInfo m_ownerCard;

	public SkilltargetInPlayOtherSelfFilter(IReadOnlyBattleCardInfo ownerCard)
	{
		this.m_ownerCard = ownerCard;
	}

	public IEnumerable<IReadOnlyBattleCardInfo> Filtering(IEnumerable<IBattlePlayerReadOnlyInfo> battlePlayerInfos, SkillConditionCheckerOption option)
	{
		var cards = battlePlayerInfos.SelectMany(p => p.SkillInfoClassAndInPlayCards);
		// The class card stays, since it is part of the same list; only the owner instance is
		// dropped.
		return cards.Where(c => c != m_ownerCard);
	}
}

/// <summary>探すのは、戻したカードの中</summary>
public class SkillTargetReturnCardFilter : ISkillTargetFilter
{
	public IEnumerable<IReadOnlyBattleCardInfo> Filtering(IEnumerable<IBattlePlayerReadOnlyInfo> battlePlayerInfos, SkillConditionCheckerOption option)
	{
		var cards = battlePlayerInfos.SelectMany(p => p.SkillInfoReturnCards);
		return cards;
	}
}

/// <summary>攻撃する側のターゲットフィルタ</summary>
public class SkillTargetAttackerFilter : ISkillTargetFilter
{
	SkillBase m_skill;
	
	public SkillTargetAttackerFilter(SkillBase skill)
	{
		this.m_skill = skill;
	}

	public IEnumerable<IReadOnlyBattleCardInfo> Filtering(IEnumerable<IBattlePlayerReadOnlyInfo> battlePlayerInfos, SkillConditionCheckerOption option)
	{
		// No attacker in the option means an empty result.
		if (option.AttackerCard != null)
		{
			if (null != m_skill)
			{
				// Applies the skill's player filter to the pair from CreateInfoPair and yields the
				// attacker only if some kept player has the same IsPlayer flag, e.g. if every kept
				// player has IsPlayer false, an attacker with IsPlayer true yields nothing.
				if (m_skill.ConditionBattlePlayerFilter.Filtering(m_skill.SkillPrm.CreateInfoPair()).Any(c => c.IsPlayer == option.AttackerCard.IsPlayer))
					yield return option.AttackerCard;
			}
			else
			{
				// Without a skill there is no side check, so any attacker is returned.
				yield return option.AttackerCard;
			}
		}
	}
}
/// <summary>攻撃対象側のターゲットフィルタ</summary>
public class SkillTargetBeAttackedFilter : ISkillTargetFilter
{
	SkillBase m_skill;
	
	public SkillTargetBeAttackedFilter(SkillBase skill)
	{
		this.m_skill = skill;
	}
	
	public IEnumerable<IReadOnlyBattleCardInfo> Filtering(IEnumerable<IBattlePlayerReadOnlyInfo> battlePlayerInfos, SkillConditionCheckerOption option)
	{
		if (option.AttackTargetCard != null)
		{
			if (null != m_skill)
			{
				// Same side check as the attacker filter, keyed on the attack target's IsPlayer
				// flag.
				if (m_skill.ConditionBattlePlayerFilter.Filtering(m_skill.SkillPrm.CreateInfoPair()).Any(c => c.IsPlayer == option.AttackTargetCard.IsPlayer))
					yield return option.AttackTargetCard;
			}
			else
			{
				yield return option.AttackTargetCard;
			}
		}
	}
}
