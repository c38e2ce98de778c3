using System.Collections;

/// <summary>The rows of the master table "ai_deck_vampire_Middle".</summary>
public class MasterAiDeckVampireMiddle : AbstractMasterTable
{
	public MasterAiDeckVampireMiddle(ArrayList rows) : base(rows)
	{
	}
}
