/// <summary>The stored database of the master group "master_tutorial".</summary>
public class MasterTutorialDatabase : AbstractMasterDatabase
{
	public MasterTutorialMaster masterTutorialMaster { get; private set; }

	public MasterTutorialDatabase(string localPath) : base(localPath)
	{
		masterTutorialMaster = new MasterTutorialMaster(ReadTable("tutorial_master"));
	}
}
