using UnityEngine;

namespace Cute.Toolbox
{
	/// <summary>
	/// Debug output of the game's toolbox.
	/// </summary>
	public static class DebugManager
	{
		public static void Log(string message)
		{
			Debug.Log(message);
		}
	}
}
