using System.Collections;

/// <summary>The rows of the master table "class_chara_master".</summary>
public class MasterClassCharaMaster : AbstractMasterTable
{
	public MasterClassCharaMaster(ArrayList rows) : base(rows)
	{
	}
}
