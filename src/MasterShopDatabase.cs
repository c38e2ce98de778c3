/// <summary>The stored database of the master group "master_shop".</summary>
public class MasterShopDatabase : AbstractMasterDatabase
{
	public MasterShop masterShop { get; private set; }

	public MasterShopDatabase(string localPath) : base(localPath)
	{
		masterShop = new MasterShop(ReadTable("shop"));
	}
}
