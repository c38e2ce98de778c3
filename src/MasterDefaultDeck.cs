using System.Collections;

/// <summary>The rows of the master table "default_deck".</summary>
public class MasterDefaultDeck : AbstractMasterTable
{
	public MasterDefaultDeck(ArrayList rows) : base(rows)
	{
	}
}
