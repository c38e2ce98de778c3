/// <summary>The stored database of the master group "master_gacha".</summary>
public class MasterGachaDatabase : AbstractMasterDatabase
{
	public MasterGachaData masterGachaData { get; private set; }

	public MasterGachaDatabase(string localPath) : base(localPath)
	{
		masterGachaData = new MasterGachaData(ReadTable("gacha_data"));
	}
}
