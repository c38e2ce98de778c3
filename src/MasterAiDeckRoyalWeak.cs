using System.Collections;

/// <summary>The rows of the master table "ai_deck_royal_Weak".</summary>
public class MasterAiDeckRoyalWeak : AbstractMasterTable
{
	public MasterAiDeckRoyalWeak(ArrayList rows) : base(rows)
	{
	}
}
