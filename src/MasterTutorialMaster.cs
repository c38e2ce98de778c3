using System.Collections;

/// <summary>The rows of the master table "tutorial_master".</summary>
public class MasterTutorialMaster : AbstractMasterTable
{
	public MasterTutorialMaster(ArrayList rows) : base(rows)
	{
	}
}
