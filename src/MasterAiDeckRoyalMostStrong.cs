using System.Collections;

/// <summary>The rows of the master table "ai_deck_royal_Most_Strong".</summary>
public class MasterAiDeckRoyalMostStrong : AbstractMasterTable
{
	public MasterAiDeckRoyalMostStrong(ArrayList rows) : base(rows)
	{
	}
}
