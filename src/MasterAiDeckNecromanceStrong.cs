using System.Collections;

/// <summary>The rows of the master table "ai_deck_necromance_Strong".</summary>
public class MasterAiDeckNecromanceStrong : AbstractMasterTable
{
	public MasterAiDeckNecromanceStrong(ArrayList rows) : base(rows)
	{
	}
}
