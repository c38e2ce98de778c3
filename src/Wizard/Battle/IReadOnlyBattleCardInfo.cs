/*
 * Read-only view of a battle card, implemented by BattleCardBase: card id, kind flags, current
 * stats, tribe and skill state, on top of the side and index from IBattleCardUniqueID.
 */
namespace Wizard.Battle
{
	public interface IReadOnlyBattleCardInfo : IBattleCardUniqueID
	{
		CardBasePrm BaseParameter { get; }

		int CardId { get; }

		bool IsUnit { get; }

		bool IsSpell { get; }

		bool IsField { get; }

		bool IsChantField { get; }

		bool IsClass { get; }

		bool IsEvolution { get; }

		bool CantBeFocusedSkill { get; }

		IReadOnlyBattleCardInfo AbilityCostReduceCard { get; }

		int ChantCount { get; }

		int SpellChargeCount { get; }

		int Cost { get; }

		int Atk { get; }

		int Life { get; }

		CardBasePrm.TribeType Tribe { get; }

		string GetName();
	}
}
