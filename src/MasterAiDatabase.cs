/// <summary>The stored database of the master group "master_ai".</summary>
public class MasterAiDatabase : AbstractMasterDatabase
{
	/// <summary>
	/// Every table wrapper below is assigned once, in the constructor, and the private setters
	/// leave no way for code outside this class to replace it after construction.
	/// </summary>
	public MasterAiCommon masterAiCommon { get; private set; }
	/// <summary>
	/// Elf is the only clan with a Nexus table, and it is read straight after ai_common, before any
	/// of the levelled decks.
	/// </summary>
	public MasterAiDeckElfNexus masterAiDeckElfNexus { get; private set; }
	/// <summary>
	/// The Weak group covers seven clans in the order elf, witch, royal, dragon, necromance,
	/// vampire, creric; the Middle and Strong groups repeat that order.
	/// </summary>
	public MasterAiDeckElfWeak masterAiDeckElfWeak { get; private set; }
	public MasterAiDeckWitchWeak masterAiDeckWitchWeak { get; private set; }
	public MasterAiDeckRoyalWeak masterAiDeckRoyalWeak { get; private set; }
	public MasterAiDeckDragonWeak masterAiDeckDragonWeak { get; private set; }
	public MasterAiDeckNecromanceWeak masterAiDeckNecromanceWeak { get; private set; }
	public MasterAiDeckVampireWeak masterAiDeckVampireWeak { get; private set; }
	public MasterAiDeckCrericWeak masterAiDeckCrericWeak { get; private set; }
	public MasterAiDeckElfMiddle masterAiDeckElfMiddle { get; private set; }
	public MasterAiDeckWitchMiddle masterAiDeckWitchMiddle { get; private set; }
	public MasterAiDeckRoyalMiddle masterAiDeckRoyalMiddle { get; private set; }
	public MasterAiDeckDragonMiddle masterAiDeckDragonMiddle { get; private set; }
	public MasterAiDeckNecromanceMiddle masterAiDeckNecromanceMiddle { get; private set; }
	public MasterAiDeckVampireMiddle masterAiDeckVampireMiddle { get; private set; }
	public MasterAiDeckCrericMiddle masterAiDeckCrericMiddle { get; private set; }
	public MasterAiDeckElfStrong masterAiDeckElfStrong { get; private set; }
	public MasterAiDeckWitchStrong masterAiDeckWitchStrong { get; private set; }
	public MasterAiDeckRoyalStrong masterAiDeckRoyalStrong { get; private set; }
	public MasterAiDeckDragonStrong masterAiDeckDragonStrong { get; private set; }
	public MasterAiDeckNecromanceStrong masterAiDeckNecromanceStrong { get; private set; }
	public MasterAiDeckVampireStrong masterAiDeckVampireStrong { get; private set; }
	public MasterAiDeckCrericStrong masterAiDeckCrericStrong { get; private set; }
	/// <summary>
	/// Only royal, witch, dragon and vampire have a MostStrong table, so this class offers no such
	/// table for elf, necromance or creric.
	/// </summary>
	public MasterAiDeckRoyalMostStrong masterAiDeckRoyalMostStrong { get; private set; }
	public MasterAiDeckWitchMostStrong masterAiDeckWitchMostStrong { get; private set; }
	public MasterAiDeckDragonMostStrong masterAiDeckDragonMostStrong { get; private set; }
	public MasterAiDeckVampireMostStrong masterAiDeckVampireMostStrong { get; private set; }

	/// <summary>
	/// C# runs the AbstractMasterDatabase constructor with localPath before this body, so every
	/// ReadTable call below happens after the base constructor has received that path.
	/// </summary>
	public MasterAiDatabase(string localPath) : base(localPath)
	{
		// Each line passes one table name to ReadTable and hands the result straight to the
		// matching wrapper's constructor. The tables are read strictly one after another in this
		// order. An exception from any read or wrapper ends construction, so no partly built
		// database is returned to the caller.
		masterAiCommon = new MasterAiCommon(ReadTable("ai_common"));
		masterAiDeckElfNexus = new MasterAiDeckElfNexus(ReadTable("ai_deck_elf_Nexus"));
		// In table names the clan is lower case and the level is capitalised, as in
		// ai_deck_elf_Weak, while the property names use camel case throughout.
		masterAiDeckElfWeak = new MasterAiDeckElfWeak(ReadTable("ai_deck_elf_Weak"));
		masterAiDeckWitchWeak = new MasterAiDeckWitchWeak(ReadTable("ai_deck_witch_Weak"));
		masterAiDeckRoyalWeak = new MasterAiDeckRoyalWeak(ReadTable("ai_deck_royal_Weak"));
		masterAiDeckDragonWeak = new MasterAiDeckDragonWeak(ReadTable("ai_deck_dragon_Weak"));
		masterAiDeckNecromanceWeak = new MasterAiDeckNecromanceWeak(ReadTable("ai_deck_necromance_Weak"));
		masterAiDeckVampireWeak = new MasterAiDeckVampireWeak(ReadTable("ai_deck_vampire_Weak"));
		masterAiDeckCrericWeak = new MasterAiDeckCrericWeak(ReadTable("ai_deck_creric_Weak"));
		masterAiDeckElfMiddle = new MasterAiDeckElfMiddle(ReadTable("ai_deck_elf_Middle"));
		masterAiDeckWitchMiddle = new MasterAiDeckWitchMiddle(ReadTable("ai_deck_witch_Middle"));
		masterAiDeckRoyalMiddle = new MasterAiDeckRoyalMiddle(ReadTable("ai_deck_royal_Middle"));
		masterAiDeckDragonMiddle = new MasterAiDeckDragonMiddle(ReadTable("ai_deck_dragon_Middle"));
		masterAiDeckNecromanceMiddle = new MasterAiDeckNecromanceMiddle(ReadTable("ai_deck_necromance_Middle"));
		masterAiDeckVampireMiddle = new MasterAiDeckVampireMiddle(ReadTable("ai_deck_vampire_Middle"));
		masterAiDeckCrericMiddle = new MasterAiDeckCrericMiddle(ReadTable("ai_deck_creric_Middle"));
		masterAiDeckElfStrong = new MasterAiDeckElfStrong(ReadTable("ai_deck_elf_Strong"));
		masterAiDeckWitchStrong = new MasterAiDeckWitchStrong(ReadTable("ai_deck_witch_Strong"));
		masterAiDeckRoyalStrong = new MasterAiDeckRoyalStrong(ReadTable("ai_deck_royal_Strong"));
		masterAiDeckDragonStrong = new MasterAiDeckDragonStrong(ReadTable("ai_deck_dragon_Strong"));
		masterAiDeckNecromanceStrong = new MasterAiDeckNecromanceStrong(ReadTable("ai_deck_necromance_Strong"));
		masterAiDeckVampireStrong = new MasterAiDeckVampireStrong(ReadTable("ai_deck_vampire_Strong"));
		masterAiDeckCrericStrong = new MasterAiDeckCrericStrong(ReadTable("ai_deck_creric_Strong"));
		// The four Most_Strong tables come last and spell the level with an underscore,
		// Most_Strong, unlike the MostStrong in the type and property names.
		masterAiDeckRoyalMostStrong = new MasterAiDeckRoyalMostStrong(ReadTable("ai_deck_royal_Most_Strong"));
		masterAiDeckWitchMostStrong = new MasterAiDeckWitchMostStrong(ReadTable("ai_deck_witch_Most_Strong"));
		masterAiDeckDragonMostStrong = new MasterAiDeckDragonMostStrong(ReadTable("ai_deck_dragon_Most_Strong"));
		masterAiDeckVampireMostStrong = new MasterAiDeckVampireMostStrong(ReadTable("ai_deck_vampire_Most_Strong"));
	}
}
