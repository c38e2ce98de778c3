using System.Collections;

/// <summary>The rows of the master table "ai_deck_elf_Middle".</summary>
public class MasterAiDeckElfMiddle : AbstractMasterTable
{
	public MasterAiDeckElfMiddle(ArrayList rows) : base(rows)
	{
	}
}
