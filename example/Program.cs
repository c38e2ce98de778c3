using System;
using Cute;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Does the engine's part for the title scene: registers what the GameMgr scene holds, creates the
/// title scene's object and runs frames until the title has changed the view.
/// </summary>
public static class Program
{
	public static int Main()
	{
		SceneManager.Register("GameMgr", () => new GameObject("GameMgr").AddComponent<GameMgr>());

		new GameObject("GameManagerSeed").AddComponent<GameManagerSeed>();
		new GameObject("GameTitle").AddComponent<GameTitleController>();

		for (int frame = 0; frame < 600; frame++)
		{
			EngineLoop.Frame();
			UIManager ui = UIManager.GetInstance();
			if (ui != null && ui.CurrentViewScene != null)
			{
				Console.WriteLine("View scene: " + ui.CurrentViewScene + (ui.CurrentViewSceneParam.IsSimpleChange ? " (simple change)" : ""));
				return 0;
			}
		}
		Console.WriteLine("The title did not change the view.");
		return 1;
	}
}
