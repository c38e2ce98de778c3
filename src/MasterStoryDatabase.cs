/// <summary>The stored database of the master group "master_story".</summary>
public class MasterStoryDatabase : AbstractMasterDatabase
{
	public MasterStoryMaster masterStoryMaster { get; private set; }

	public MasterStoryDatabase(string localPath) : base(localPath)
	{
		masterStoryMaster = new MasterStoryMaster(ReadTable("story_master"));
	}
}
