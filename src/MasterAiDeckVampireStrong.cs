using System.Collections;

/// <summary>The rows of the master table "ai_deck_vampire_Strong".</summary>
public class MasterAiDeckVampireStrong : AbstractMasterTable
{
	public MasterAiDeckVampireStrong(ArrayList rows) : base(rows)
	{
	}
}
