using System.Collections;

/// <summary>The rows of the master table "ai_deck_royal_Strong".</summary>
public class MasterAiDeckRoyalStrong : AbstractMasterTable
{
	public MasterAiDeckRoyalStrong(ArrayList rows) : base(rows)
	{
	}
}
