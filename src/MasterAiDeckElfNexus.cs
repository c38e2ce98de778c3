using System.Collections;

/// <summary>The rows of the master table "ai_deck_elf_Nexus".</summary>
public class MasterAiDeckElfNexus : AbstractMasterTable
{
	public MasterAiDeckElfNexus(ArrayList rows) : base(rows)
	{
	}
}
