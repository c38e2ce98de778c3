/// <summary>
/// Bundles two read-only player views, self and opponent, fixed at construction; SkillPrm builds
/// one on each CreateInfoPair call.
/// </summary>
public class BattlePlayerReadOnlyInfoPair
{
	public BattlePlayerReadOnlyInfoPair(IBattlePlayerReadOnlyInfo self, IBattlePlayerReadOnlyInfo opponent)
	{
		ReadOnlySelf = self;
		ReadOnlyOpponent = opponent;
	}

	public IBattlePlayerReadOnlyInfo ReadOnlySelf { get; private set; }

	public IBattlePlayerReadOnlyInfo ReadOnlyOpponent { get; private set; }
}
