/// <summary>The stored database of the master group "master_card".</summary>
public class MasterCardDatabase : AbstractMasterDatabase
{
	public MasterCardMaster masterCardMaster { get; private set; }

	public MasterCardDatabase(string localPath) : base(localPath)
	{
		masterCardMaster = new MasterCardMaster(ReadTable("card_master"));
	}
}
