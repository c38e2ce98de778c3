using System.Collections;

/// <summary>The rows of the master table "rank_data".</summary>
public class MasterRankData : AbstractMasterTable
{
	public MasterRankData(ArrayList rows) : base(rows)
	{
	}
}
