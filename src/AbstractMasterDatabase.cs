using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Microsoft.Data.Sqlite;

/// <summary>
/// A stored master database (an SQLite file), open from its creation until Unload. Its tables are
/// read as rows of column name to text, the same rows Utility.ConvertCSV gives for a CSV.
/// </summary>
public abstract class AbstractMasterDatabase
{
	private SqliteConnection m_Connection;

	protected AbstractMasterDatabase(string localPath)
	{
		SqliteConnectionStringBuilder builder = new SqliteConnectionStringBuilder();
		builder.DataSource = localPath;
		builder.Mode = SqliteOpenMode.ReadOnly;
		// Without pooling, closing the connection closes the file.
		builder.Pooling = false;
		m_Connection = new SqliteConnection(builder.ToString());
		m_Connection.Open();
	}

	/// <summary>Reads every row of a table; tableName is a fixed name from the code.</summary>
	protected ArrayList ReadTable(string tableName)
	{
		ArrayList rows = new ArrayList();
		using (SqliteCommand command = m_Connection.CreateCommand())
		{
			command.CommandText = "SELECT * FROM \"" + tableName + "\"";
			using (SqliteDataReader reader = command.ExecuteReader())
			{
				while (reader.Read())
				{
					Dictionary<string, string> row = new Dictionary<string, string>();
					for (int i = 0; i < reader.FieldCount; i++)
					{
						row[reader.GetName(i)] = reader.IsDBNull(i) ? string.Empty : Convert.ToString(reader.GetValue(i), CultureInfo.InvariantCulture);
					}
					rows.Add(row);
				}
			}
		}
		return rows;
	}

	public void Unload()
	{
		m_Connection.Close();
	}
}
