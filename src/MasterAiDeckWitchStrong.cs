using System.Collections;

/// <summary>The rows of the master table "ai_deck_witch_Strong".</summary>
public class MasterAiDeckWitchStrong : AbstractMasterTable
{
	public MasterAiDeckWitchStrong(ArrayList rows) : base(rows)
	{
	}
}
