using System;
using System.Collections;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using LitJson;

/// <summary>
/// Talks to the game server over HTTP. A request runs on a background task while the caller's
/// coroutine waits for it frame by frame, then one of the callbacks is called on the game's side.
/// </summary>
public static class NetworkManager
{
	private static readonly HttpClient s_Client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

	/// <summary>The game server's address; by default this machine.</summary>
	public static string ServerUrl { get; set; } = "http://127.0.0.1:8780/";

	/// <summary>
	/// Sends the task. onSuccess gets SUCCESS and the task has taken the answer's data; onFailed gets
	/// the server's error result code; onError gets the HTTP status of a failed request, or -1 when
	/// the server could not be reached. isBackground is not read.
	/// </summary>
	public static IEnumerator Connect(NetworkTask task, Action<NetworkTask.ResultCode> onSuccess, Action<NetworkTask.ResultCode> onFailed, Action<int> onError, bool isBackground)
	{
		string url = new Uri(new Uri(ServerUrl), task.Path).ToString();
		string body = task.Param.ToJson();
		Task<Tuple<int, string>> request = Task.Run(async () =>
		{
			using (HttpResponseMessage response = await s_Client.PostAsync(url, new StringContent(body, Encoding.UTF8, "application/json")))
			{
				return Tuple.Create((int)response.StatusCode, await response.Content.ReadAsStringAsync());
			}
		});
		while (!request.IsCompleted)
		{
			yield return null;
		}
		if (request.IsFaulted || request.IsCanceled)
		{
			onError(-1);
			yield break;
		}
		if (request.Result.Item1 != 200)
		{
			onError(request.Result.Item1);
			yield break;
		}
		JsonData answer = JsonMapper.ToObject(request.Result.Item2);
		NetworkTask.ResultCode resultCode = (NetworkTask.ResultCode)(int)answer["result_code"];
		if (resultCode != NetworkTask.ResultCode.SUCCESS)
		{
			onFailed(resultCode);
			yield break;
		}
		task.SetResult(answer["data"]);
		onSuccess(resultCode);
	}
}
