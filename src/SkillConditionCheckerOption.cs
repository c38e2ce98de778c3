/*
 * Carries an attacker, an attack target and hand cards into condition checks.
 */
using System.Collections.Generic;

public class SkillConditionCheckerOption
{
	public BattleCardBase AttackerCard { get; set; }

	public BattleCardBase AttackTargetCard { get; set; }

	public IEnumerable<BattleCardBase> InHandCard { get; set; }
}
