/*
 * Returns the largest parameter; LINQ Max throws on an empty sequence.
 */
using System.Collections.Generic;
using System.Linq;

public class SkillCalcMaxFilter : ISkillCalcFilter
{
	public int Filtering(IEnumerable<int> parameters)
	{
		return parameters.Max();
	}
}
