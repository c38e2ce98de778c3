using System.Collections;

/// <summary>The rows of the master table "enemy_deck".</summary>
public class MasterEnemyDeck : AbstractMasterTable
{
	public MasterEnemyDeck(ArrayList rows) : base(rows)
	{
	}
}
