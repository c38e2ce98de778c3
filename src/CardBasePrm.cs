public class CardBasePrm
{
	public enum ClanType
	{
		ELF,
		ROYAL,
		WITCH,
		DRAGON,
		NECRO,
		VAMPIRE,
		BISHOP,
	}
}
