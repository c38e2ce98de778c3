using System.Collections;

/// <summary>The rows of the master table "ai_deck_creric_Weak".</summary>
public class MasterAiDeckCrericWeak : AbstractMasterTable
{
	public MasterAiDeckCrericWeak(ArrayList rows) : base(rows)
	{
	}
}
