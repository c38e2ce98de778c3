using System.Collections;

/// <summary>The rows of the master table "emotemaster".</summary>
public class MasterEmotemaster : AbstractMasterTable
{
	public MasterEmotemaster(ArrayList rows) : base(rows)
	{
	}
}
