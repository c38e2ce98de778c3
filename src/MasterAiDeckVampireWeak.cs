using System.Collections;

/// <summary>The rows of the master table "ai_deck_vampire_Weak".</summary>
public class MasterAiDeckVampireWeak : AbstractMasterTable
{
	public MasterAiDeckVampireWeak(ArrayList rows) : base(rows)
	{
	}
}
