using System.Collections;

/// <summary>The rows of the master table "ai_deck_necromance_Weak".</summary>
public class MasterAiDeckNecromanceWeak : AbstractMasterTable
{
	public MasterAiDeckNecromanceWeak(ArrayList rows) : base(rows)
	{
	}
}
