using System.Collections;
using System.Collections.Generic;

/// <summary>
/// One master table: its rows, each a map of column name to text, as Utility.ConvertCSV and
/// AbstractMasterDatabase give them.
/// </summary>
public abstract class AbstractMasterTable
{
	public List<Dictionary<string, string>> rows { get; private set; }

	protected AbstractMasterTable(ArrayList rows)
	{
		this.rows = new List<Dictionary<string, string>>();
		foreach (Dictionary<string, string> row in rows)
		{
			this.rows.Add(row);
		}
	}
}
