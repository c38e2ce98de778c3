/// <summary>The stored database of the master group "master_deck".</summary>
public class MasterDeckDatabase : AbstractMasterDatabase
{
	public MasterDefaultDeck masterDefaultDeck { get; private set; }
	public MasterEnemyDeck masterEnemyDeck { get; private set; }

	/// <summary>
	/// Reads default_deck and then enemy_deck once, at construction; an exception from either read
	/// stops construction, so no database is returned.
	/// </summary>
	public MasterDeckDatabase(string localPath) : base(localPath)
	{
		masterDefaultDeck = new MasterDefaultDeck(ReadTable("default_deck"));
		masterEnemyDeck = new MasterEnemyDeck(ReadTable("enemy_deck"));
	}
}
