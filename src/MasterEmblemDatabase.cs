/// <summary>The stored database of the master group "master_emblem".</summary>
public class MasterEmblemDatabase : AbstractMasterDatabase
{
	public MasterEmblemData masterEmblemData { get; private set; }

	public MasterEmblemDatabase(string localPath) : base(localPath)
	{
		masterEmblemData = new MasterEmblemData(ReadTable("emblem_data"));
	}
}
