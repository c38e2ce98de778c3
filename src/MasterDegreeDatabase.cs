/// <summary>The stored database of the master group "master_degree".</summary>
public class MasterDegreeDatabase : AbstractMasterDatabase
{
	public MasterDegreeData masterDegreeData { get; private set; }

	public MasterDegreeDatabase(string localPath) : base(localPath)
	{
		masterDegreeData = new MasterDegreeData(ReadTable("degree_data"));
	}
}
