/// <summary>
/// Fixed card parameters: ids, name, kind, tribe, and the starting cost, attack, life and chant
/// count that BattleCardBase copies. ClanType starts at 1, so 0 names no clan.
/// </summary>
public class CardBasePrm
{
	public enum CharaType
	{
		UNIT,
		SPELL,
		FIELD,
		CHANT_FIELD,
		CLASS
	}

	public enum TribeType
	{
		NONE,
		SOLDIER,
		FAIRY,
		MACHINE
	}

	public enum ClanType
	{
		ELF = 1,
		ROYAL,
		WITCH,
		DRAGON,
		NECRO,
		VAMPIRE,
		BISHOP
	}

	public int CardId { get; set; }

	public int BaseCardId { get; set; }

	public string Name { get; set; }

	public CharaType CharType { get; set; }

	public TribeType Tribe { get; set; }

	public int Cost { get; set; }

	public int Atk { get; set; }

	public int Life { get; set; }

	public int ChantCount { get; set; }
}
