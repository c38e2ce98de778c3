/*
 * Halves the first parameter, rounding up for positive values: 7 gives 3 + 1 = 4, and 6 gives 3.
 */
using System.Collections.Generic;
using System.Linq;

public class SkillCalcHalfRoundUp : ISkillCalcFilter
{
	public int Filtering(IEnumerable<int> parameters)
	{
		int num = parameters.First();
		return num / 2 + num % 2;
	}
}
