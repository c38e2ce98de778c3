using System.Collections;

/// <summary>The rows of the master table "ai_deck_elf_Weak".</summary>
public class MasterAiDeckElfWeak : AbstractMasterTable
{
	public MasterAiDeckElfWeak(ArrayList rows) : base(rows)
	{
	}
}
