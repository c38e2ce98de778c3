using System.Collections;

/// <summary>The rows of the master table "sleeve_master".</summary>
public class MasterSleeveMaster : AbstractMasterTable
{
	public MasterSleeveMaster(ArrayList rows) : base(rows)
	{
	}
}
