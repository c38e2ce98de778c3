/// <summary>
/// Log, warning and error entry points; all three bodies are empty, so messages are discarded.
/// </summary>
public class VideoHostingDebugger
{
	public static void Log(string strLog)
	{
	}

	public static void LogWarning(string strLog)
	{
	}

	public static void LogError(string strLog)
	{
	}
}
