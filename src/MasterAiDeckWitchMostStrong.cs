using System.Collections;

/// <summary>The rows of the master table "ai_deck_witch_Most_Strong".</summary>
public class MasterAiDeckWitchMostStrong : AbstractMasterTable
{
	public MasterAiDeckWitchMostStrong(ArrayList rows) : base(rows)
	{
	}
}
