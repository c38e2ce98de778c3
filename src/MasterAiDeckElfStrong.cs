using System.Collections;

/// <summary>The rows of the master table "ai_deck_elf_Strong".</summary>
public class MasterAiDeckElfStrong : AbstractMasterTable
{
	public MasterAiDeckElfStrong(ArrayList rows) : base(rows)
	{
	}
}
