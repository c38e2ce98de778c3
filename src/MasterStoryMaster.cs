using System.Collections;

/// <summary>The rows of the master table "story_master".</summary>
public class MasterStoryMaster : AbstractMasterTable
{
	public MasterStoryMaster(ArrayList rows) : base(rows)
	{
	}
}
