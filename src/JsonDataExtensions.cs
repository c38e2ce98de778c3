using LitJson;

public static class JsonDataExtensions
{
	/// <summary>
	/// The number a JSON int holds.
	/// </summary>
	public static int ToInt(this JsonData data)
	{
		return (int)data;
	}
}
