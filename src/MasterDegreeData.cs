using System.Collections;

/// <summary>The rows of the master table "degree_data".</summary>
public class MasterDegreeData : AbstractMasterTable
{
	public MasterDegreeData(ArrayList rows) : base(rows)
	{
	}
}
