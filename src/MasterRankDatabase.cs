/// <summary>The stored database of the master group "master_rank".</summary>
public class MasterRankDatabase : AbstractMasterDatabase
{
	public MasterRankData masterRankData { get; private set; }

	public MasterRankDatabase(string localPath) : base(localPath)
	{
		masterRankData = new MasterRankData(ReadTable("rank_data"));
	}
}
