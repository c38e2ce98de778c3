using System.Collections;

/// <summary>The rows of the master table "emblem_data".</summary>
public class MasterEmblemData : AbstractMasterTable
{
	public MasterEmblemData(ArrayList rows) : base(rows)
	{
	}
}
