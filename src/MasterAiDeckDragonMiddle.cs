using System.Collections;

/// <summary>The rows of the master table "ai_deck_dragon_Middle".</summary>
public class MasterAiDeckDragonMiddle : AbstractMasterTable
{
	public MasterAiDeckDragonMiddle(ArrayList rows) : base(rows)
	{
	}
}
