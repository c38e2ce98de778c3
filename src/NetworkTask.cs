using LitJson;

/// <summary>
/// One request to the game server: POST of a JSON object to a path of the server, answered by
/// {"result_code": n, "data": {..}}. A task names its path, sets its parameters and takes the data
/// of a successful answer.
/// </summary>
public abstract class NetworkTask
{
	/// <summary>The server's result codes.</summary>
	public enum ResultCode
	{
		SUCCESS = 1,
		DECK_CODE_NOT_FOUND = 2,
	}

	/// <summary>The server path of the request, e.g. "deck_code".</summary>
	public string Path { get; private set; }

	/// <summary>The request's JSON object.</summary>
	public JsonData Param { get; private set; }

	protected NetworkTask(string path)
	{
		Path = path;
		Param = new JsonData();
		Param.SetJsonType(JsonType.Object);
	}

	/// <summary>Takes the "data" of a successful answer.</summary>
	public abstract void SetResult(JsonData data);
}
