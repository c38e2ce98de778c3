using System.Collections;

/// <summary>The rows of the master table "gacha_data".</summary>
public class MasterGachaData : AbstractMasterTable
{
	public MasterGachaData(ArrayList rows) : base(rows)
	{
	}
}
