using System.Collections;

/// <summary>The rows of the master table "card_master".</summary>
public class MasterCardMaster : AbstractMasterTable
{
	public MasterCardMaster(ArrayList rows) : base(rows)
	{
	}
}
