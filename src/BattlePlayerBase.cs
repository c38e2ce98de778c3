/*
 * Holds one player's side in a battle: the class card and lists of in-play, deck, hand and return
 * cards, exposed through IBattlePlayerReadOnlyInfo as read-only card sequences.
 */
using System.Collections.Generic;
using System.Linq;
using Wizard.Battle;

public class BattlePlayerBase : IBattlePlayerReadOnlyInfo
{
	public BattlePlayerBase(bool isPlayer, BattleCardBase classCard)
	{
		IsPlayer = isPlayer;
		ClassCard = classCard;
	}

	public bool IsPlayer { get; private set; }

	public BattleCardBase ClassCard { get; private set; }

	public List<BattleCardBase> InPlayCardList { get; } = new List<BattleCardBase>();

	public List<BattleCardBase> DeckCardList { get; } = new List<BattleCardBase>();

	public List<BattleCardBase> HandCardList { get; } = new List<BattleCardBase>();

	public List<BattleCardBase> ReturnCardList { get; } = new List<BattleCardBase>();

	public int TurnPlayCardCount { get; set; }

	/// <summary>
	/// Yields the class card first, then the in-play cards in list order; the sequence is lazy, so
	/// it reflects the list as it is when enumerated.
	/// </summary>
	public IEnumerable<IReadOnlyBattleCardInfo> SkillInfoClassAndInPlayCards => Enumerable.Repeat(ClassCard, 1).Concat(InPlayCardList);

	public IEnumerable<IReadOnlyBattleCardInfo> SkillInfoDeckCards => DeckCardList;

	public IEnumerable<IReadOnlyBattleCardInfo> SkillInfoHandCards => HandCardList;

	public IEnumerable<IReadOnlyBattleCardInfo> SkillInfoReturnCards => ReturnCardList;
}
