using System.Collections;

/// <summary>The rows of the master table "country_data".</summary>
public class MasterCountryData : AbstractMasterTable
{
	public MasterCountryData(ArrayList rows) : base(rows)
	{
	}
}
