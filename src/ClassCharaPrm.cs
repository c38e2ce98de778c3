/// <summary>A class character of the master table "class_chara_master".</summary>
public class ClassCharaPrm
{
	private CardBasePrm.ClanType m_ClanType;

	public ClassCharaPrm(CardBasePrm.ClanType clanType)
	{
		m_ClanType = clanType;
	}

	public CardBasePrm.ClanType GetClassCharaClanType()
	{
		return m_ClanType;
	}
}
