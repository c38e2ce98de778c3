/*
 * Holds one card's state during a battle. Identity and kind are read from the CardBasePrm each
 * time they are asked for. Cost, Atk, Life and ChantCount are copied out of it once, in the
 * constructor, so later changes to these settable properties leave the CardBasePrm untouched, and
 * changes to the CardBasePrm do not reach them.
 */
using Wizard.Battle;

public class BattleCardBase : IReadOnlyBattleCardInfo
{
	public BattleCardBase(CardBasePrm baseParameter, bool isPlayer, int index)
	{
		BaseParameter = baseParameter;
		IsPlayer = isPlayer;
		Index = index;
		Cost = baseParameter.Cost;
		Atk = baseParameter.Atk;
		Life = baseParameter.Life;
		ChantCount = baseParameter.ChantCount;
	}

	public CardBasePrm BaseParameter { get; private set; }

	public bool IsPlayer { get; private set; }

	public int Index { get; private set; }

	public int CardId => BaseParameter.CardId;

	public bool IsUnit => BaseParameter.CharType == CardBasePrm.CharaType.UNIT;

	public bool IsSpell => BaseParameter.CharType == CardBasePrm.CharaType.SPELL;

	/// <summary>
	/// Counts CHANT_FIELD cards as fields too, so a chant field reports both IsField and
	/// IsChantField as true.
	/// </summary>
	public bool IsField => BaseParameter.CharType == CardBasePrm.CharaType.FIELD || IsChantField;

	public bool IsChantField => BaseParameter.CharType == CardBasePrm.CharaType.CHANT_FIELD;

	public bool IsClass => BaseParameter.CharType == CardBasePrm.CharaType.CLASS;

	public CardBasePrm.TribeType Tribe => BaseParameter.Tribe;

	public bool IsEvolution { get; set; }

	public bool CantBeFocusedSkill { get; set; }

	public IReadOnlyBattleCardInfo AbilityCostReduceCard { get; set; }

	public int ChantCount { get; set; }

	public int SpellChargeCount { get; set; }

	public int Cost { get; set; }

	public int Atk { get; set; }

	public int Life { get; set; }

	public string GetName()
	{
		return BaseParameter.Name;
	}
}
