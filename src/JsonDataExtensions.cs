using LitJson;

public static class JsonDataExtensions
{
	/// <summary>
	/// The number a JSON int holds, or the one a JSON string spells.
	/// </summary>
	public static int ToInt(this JsonData data)
	{
		if (data.IsString)
		{
			return int.Parse((string)data);
		}
		return (int)data;
	}
}
