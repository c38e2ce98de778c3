using System.Collections;

/// <summary>The rows of the master table "shop".</summary>
public class MasterShop : AbstractMasterTable
{
	public MasterShop(ArrayList rows) : base(rows)
	{
	}
}
