using System.Collections;

/// <summary>The rows of the master table "ai_deck_necromance_Middle".</summary>
public class MasterAiDeckNecromanceMiddle : AbstractMasterTable
{
	public MasterAiDeckNecromanceMiddle(ArrayList rows) : base(rows)
	{
	}
}
