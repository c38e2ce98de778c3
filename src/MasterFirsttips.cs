using System.Collections;

/// <summary>The rows of the master table "firsttips".</summary>
public class MasterFirsttips : AbstractMasterTable
{
	public MasterFirsttips(ArrayList rows) : base(rows)
	{
	}
}
