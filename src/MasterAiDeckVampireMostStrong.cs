using System.Collections;

/// <summary>The rows of the master table "ai_deck_vampire_Most_Strong".</summary>
public class MasterAiDeckVampireMostStrong : AbstractMasterTable
{
	public MasterAiDeckVampireMostStrong(ArrayList rows) : base(rows)
	{
	}
}
