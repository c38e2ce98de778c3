using System.Collections;

/// <summary>The rows of the master table "ai_common".</summary>
public class MasterAiCommon : AbstractMasterTable
{
	public MasterAiCommon(ArrayList rows) : base(rows)
	{
	}
}
