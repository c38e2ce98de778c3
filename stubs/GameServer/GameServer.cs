// Stand-in for the game server: an HTTP server on loopback that answers the deck-code request
// (POST /deck_code {"deck_code": code}) from the decks given at start, a JSON file
// {"code": {"clan_id": n, "card_ids": [..]}, ..}. A known code is answered with
// {"result_code": 1, "data": {"clan_id": n, "card_ids": [..]}}, an unknown one with {"result_code": 2}.
// Run: dotnet run --project stubs/GameServer -- decks.json [port]   (port 8780 by default)
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;

public class GameServer : IDisposable
{
	public const int SUCCESS = 1;
	public const int DECK_CODE_NOT_FOUND = 2;

	readonly Dictionary<string, JsonNode> m_Decks = new Dictionary<string, JsonNode>();
	readonly HttpListener m_Listener = new HttpListener();

	public int Port { get; private set; }

	/// <summary>Starts serving the decks of the file on the port; port 0 takes a free one.</summary>
	public GameServer(string decksPath, int port = 0)
	{
		foreach (KeyValuePair<string, JsonNode> deck in JsonNode.Parse(File.ReadAllText(decksPath)).AsObject())
		{
			m_Decks[deck.Key] = deck.Value;
		}
		if (port == 0)
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
		}
		Port = port;
		m_Listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		m_Listener.Start();
		Task.Run(Serve);
	}

	async Task Serve()
	{
		while (m_Listener.IsListening)
		{
			HttpListenerContext context;
			try
			{
				context = await m_Listener.GetContextAsync();
			}
			catch (Exception)
			{
				return;
			}
			Answer(context);
		}
	}

	void Answer(HttpListenerContext context)
	{
		JsonObject answer = null;
		if (context.Request.HttpMethod == "POST" && context.Request.Url.AbsolutePath == "/deck_code")
		{
			string code = JsonNode.Parse(new StreamReader(context.Request.InputStream).ReadToEnd())["deck_code"]?.GetValue<string>();
			answer = code != null && m_Decks.TryGetValue(code, out JsonNode deck)
				? new JsonObject { ["result_code"] = SUCCESS, ["data"] = deck.DeepClone() }
				: new JsonObject { ["result_code"] = DECK_CODE_NOT_FOUND };
		}
		context.Response.StatusCode = answer == null ? 404 : 200;
		byte[] body = Encoding.UTF8.GetBytes(answer == null ? "" : answer.ToJsonString());
		context.Response.ContentType = "application/json";
		context.Response.OutputStream.Write(body, 0, body.Length);
		context.Response.Close();
	}

	public void Dispose()
	{
		m_Listener.Close();
	}

	public static void Main(string[] args)
	{
		using (GameServer server = new GameServer(args[0], args.Length > 1 ? int.Parse(args[1]) : 8780))
		{
			Console.WriteLine("Game server stand-in on http://127.0.0.1:" + server.Port + "/ (Ctrl+C stops it)");
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
