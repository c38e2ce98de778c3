/*
 * Read-only view of one battle player, implemented by BattlePlayerBase: its side, its turn play
 * count, and card views grouped by zone.
 */
using System.Collections.Generic;
using Wizard.Battle;

public interface IBattlePlayerReadOnlyInfo
{
	bool IsPlayer { get; }

	int TurnPlayCardCount { get; }

	IEnumerable<IReadOnlyBattleCardInfo> SkillInfoClassAndInPlayCards { get; }

	IEnumerable<IReadOnlyBattleCardInfo> SkillInfoDeckCards { get; }

	IEnumerable<IReadOnlyBattleCardInfo> SkillInfoHandCards { get; }

	IEnumerable<IReadOnlyBattleCardInfo> SkillInfoReturnCards { get; }
}
