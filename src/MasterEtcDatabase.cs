/// <summary>The stored database of the master group "master_etc".</summary>
public class MasterEtcDatabase : AbstractMasterDatabase
{
	public MasterFirsttips masterFirsttips { get; private set; }
	public MasterCountryData masterCountryData { get; private set; }

	/// <summary>
	/// Reads firsttips and then country_data during construction; the private setters keep both
	/// tables fixed for the object's lifetime.
	/// </summary>
	public MasterEtcDatabase(string localPath) : base(localPath)
	{
		masterFirsttips = new MasterFirsttips(ReadTable("firsttips"));
		masterCountryData = new MasterCountryData(ReadTable("country_data"));
	}
}
