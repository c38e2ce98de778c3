using System.Collections;

/// <summary>The rows of the master table "ai_deck_dragon_Most_Strong".</summary>
public class MasterAiDeckDragonMostStrong : AbstractMasterTable
{
	public MasterAiDeckDragonMostStrong(ArrayList rows) : base(rows)
	{
	}
}
