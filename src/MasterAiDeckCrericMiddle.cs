using System.Collections;

/// <summary>The rows of the master table "ai_deck_creric_Middle".</summary>
public class MasterAiDeckCrericMiddle : AbstractMasterTable
{
	public MasterAiDeckCrericMiddle(ArrayList rows) : base(rows)
	{
	}
}
