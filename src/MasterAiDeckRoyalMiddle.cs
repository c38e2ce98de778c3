using System.Collections;

/// <summary>The rows of the master table "ai_deck_royal_Middle".</summary>
public class MasterAiDeckRoyalMiddle : AbstractMasterTable
{
	public MasterAiDeckRoyalMiddle(ArrayList rows) : base(rows)
	{
	}
}
