using System.Collections;

/// <summary>The rows of the master table "ai_deck_dragon_Weak".</summary>
public class MasterAiDeckDragonWeak : AbstractMasterTable
{
	public MasterAiDeckDragonWeak(ArrayList rows) : base(rows)
	{
	}
}
