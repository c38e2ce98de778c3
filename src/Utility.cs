using System.Collections;
using System.Collections.Generic;
using System.Text;

public static class Utility
{
	/// <summary>
	/// Converts CSV text to an ArrayList of rows, each a map of column name to text. With
	/// hasHeader the first line names the columns; without it the columns are named "0", "1", ...
	/// A quoted field may hold commas, line breaks and doubled quotes; empty lines are skipped.
	/// </summary>
	public static ArrayList ConvertCSV(string text, bool hasHeader)
	{
		List<List<string>> lines = new List<List<string>>();
		List<string> fields = new List<string>();
		StringBuilder field = new StringBuilder();
		bool quoted = false;
		for (int i = 0; i <= text.Length; i++)
		{
			char c = i < text.Length ? text[i] : '\n';
			if (quoted && i < text.Length)
			{
				if (c != '"')
				{
					field.Append(c);
				}
				else if (i + 1 < text.Length && text[i + 1] == '"')
				{
					field.Append('"');
					i++;
				}
				else
				{
					quoted = false;
				}
			}
			else if (c == '"')
			{
				quoted = true;
			}
			else if (c == ',' || c == '\n')
			{
				fields.Add(field.ToString());
				field.Clear();
				if (c == '\n')
				{
					if (fields.Count > 1 || fields[0].Length > 0)
					{
						lines.Add(fields);
					}
					fields = new List<string>();
				}
			}
			else if (c != '\r')
			{
				field.Append(c);
			}
		}

		ArrayList rows = new ArrayList();
		if (lines.Count == 0)
		{
			return rows;
		}
		List<string> columns = hasHeader ? lines[0] : new List<string>();
		for (int i = columns.Count; i < lines[0].Count; i++)
		{
			columns.Add(i.ToString());
		}
		for (int l = hasHeader ? 1 : 0; l < lines.Count; l++)
		{
			Dictionary<string, string> row = new Dictionary<string, string>();
			for (int i = 0; i < columns.Count; i++)
			{
				row[columns[i]] = i < lines[l].Count ? lines[l][i] : string.Empty;
			}
			rows.Add(row);
		}
		return rows;
	}
}
