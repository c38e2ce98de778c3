using UnityEngine;

namespace Cute.Toolbox
{
	/// <summary>
	/// Debug output of the game's toolbox.
	/// </summary>
	public static class DebugManager
	{
		public static DebugPage DebugPage = new DebugPage();

		public static void Log(string message)
		{
			Debug.Log(message);
		}
	}
}
