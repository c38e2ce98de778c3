using System.Collections;

/// <summary>The rows of the master table "ai_deck_witch_Middle".</summary>
public class MasterAiDeckWitchMiddle : AbstractMasterTable
{
	public MasterAiDeckWitchMiddle(ArrayList rows) : base(rows)
	{
	}
}
