using System.Collections.Generic;

public class SkillOptionValue
{
	private readonly Dictionary<string, int> m_values;

	public SkillOptionValue(Dictionary<string, int> values)
	{
		m_values = values;
	}

	/// <summary>
	/// The text as a number, or else the value the option holds under that name.
	/// </summary>
	public int ParseInt(string text)
	{
		int value;
		if (int.TryParse(text, out value))
		{
			return value;
		}
		return m_values[text];
	}
}
