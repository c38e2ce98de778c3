/*
 * Halves the first parameter with integer division, so 7 gives 3; any later values are ignored.
 */
using System.Collections.Generic;
using System.Linq;

public class SkillCalcHalfRoundDown : ISkillCalcFilter
{
	public int Filtering(IEnumerable<int> parameters)
	{
		int num = parameters.First();
		return num / 2;
	}
}
