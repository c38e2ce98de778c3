/// <summary>
/// Identifies a battle card by which side owns it and an index.
/// </summary>
public interface IBattleCardUniqueID
{
	bool IsPlayer { get; }

	int Index { get; }
}
