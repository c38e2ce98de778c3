// Stand-in for the Unity engine's Application: OpenURL keeps the address instead of opening the
// browser.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Application
	{
		/// <summary>Stand-in only: the addresses opened, oldest first.</summary>
		public static readonly List<string> OpenedURLs = new List<string>();

		public static void OpenURL(string url)
		{
			OpenedURLs.Add(url);
		}
	}
}
