using System.Collections.Generic;

/// <summary>
/// Reduces a sequence of integers to one integer.
/// </summary>
public interface ISkillCalcFilter
{
	int Filtering(IEnumerable<int> parameters);
}
