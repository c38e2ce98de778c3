using System.Collections;

/// <summary>The rows of the master table "ai_deck_creric_Strong".</summary>
public class MasterAiDeckCrericStrong : AbstractMasterTable
{
	public MasterAiDeckCrericStrong(ArrayList rows) : base(rows)
	{
	}
}
