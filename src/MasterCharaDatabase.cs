/// <summary>The stored database of the master group "master_chara".</summary>
public class MasterCharaDatabase : AbstractMasterDatabase
{
	public MasterClassCharaMaster masterClassCharaMaster { get; private set; }
	public MasterEmotemaster masterEmotemaster { get; private set; }

	/// <summary>
	/// Reads class_chara_master and then emotemaster in the constructor; the properties are set
	/// nowhere else in this class.
	/// </summary>
	public MasterCharaDatabase(string localPath) : base(localPath)
	{
		masterClassCharaMaster = new MasterClassCharaMaster(ReadTable("class_chara_master"));
		masterEmotemaster = new MasterEmotemaster(ReadTable("emotemaster"));
	}
}
