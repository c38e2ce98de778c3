using System.Collections;

/// <summary>The rows of the master table "ai_deck_dragon_Strong".</summary>
public class MasterAiDeckDragonStrong : AbstractMasterTable
{
	public MasterAiDeckDragonStrong(ArrayList rows) : base(rows)
	{
	}
}
