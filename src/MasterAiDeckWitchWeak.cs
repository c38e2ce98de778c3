using System.Collections;

/// <summary>The rows of the master table "ai_deck_witch_Weak".</summary>
public class MasterAiDeckWitchWeak : AbstractMasterTable
{
	public MasterAiDeckWitchWeak(ArrayList rows) : base(rows)
	{
	}
}
