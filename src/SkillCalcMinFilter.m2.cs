/*
 * Returns the smallest parameter; LINQ Min throws on an empty sequence.
 */
using System.Collections.Generic;
using System.Linq;

public class SkillCalcMinFilter : ISkillCalcFilter
{
	public int Filtering(IEnumerable<int> parameters)
	{
		return parameters.Min();
	}
}
