/// <summary>The stored database of the master group "master_sleeve".</summary>
public class MasterSleeveDatabase : AbstractMasterDatabase
{
	public MasterSleeveMaster masterSleeveMaster { get; private set; }

	public MasterSleeveDatabase(string localPath) : base(localPath)
	{
		masterSleeveMaster = new MasterSleeveMaster(ReadTable("sleeve_master"));
	}
}
