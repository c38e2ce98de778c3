/*
 * Boots the game scene in the test engine and checks what the boot sets up: the title moving to
 * the splash view, the two aspect cameras fitting the screen, and the system text table covering
 * every text key found in the game sources. Boot is shared with VideoHostingTests, which call it
 * before their own setup.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Cute;
using UnityEngine;
using UnityEngine.SceneManagement;
using Wizard;
using Wizard.ToolboxGame;
using Xunit;

public class StartTests : EngineTest
{
	/// <summary>Loads the GameMgr scene the way the title scene does, scene setting up its GameMgr, and runs its boot.</summary>
	public static void Boot(Action<GameMgr> scene = null)
	{
		// Registers a factory so that when the seed object loads this scene, the callback can
		// configure the fresh GameMgr before its boot runs.
		SceneManager.Register("GameMgr", () =>
		{
			GameMgr mgr = new GameObject("GameMgr").AddComponent<GameMgr>();
			scene?.Invoke(mgr);
		});
		new GameObject("GameManagerSeed").AddComponent<GameManagerSeed>();
		// Pumps at most 100 frames so a boot that never finishes fails the assertion instead of
		// hanging.
		for (int i = 0; i < 100 && Toolbox.BootSystem == null; i++) EngineLoop.Frame();
		Assert.NotNull(Toolbox.BootSystem);
	}

	[Fact]
	public void ExampleBootsAndTheTitleChangesToSplash()
	{
		// Main returns 0 on a clean run, and the title then moves to the splash view with a simple
		// scene change.
		Assert.Equal(0, Program.Main());
		Assert.Equal(UIManager.ViewScene.Splash, UIManager.GetInstance().CurrentViewScene);
		Assert.True(UIManager.GetInstance().CurrentViewSceneParam.IsSimpleChange);
	}

	[Fact]
	public void TitleWaitsForTheBoot()
	{
		SceneManager.Register("GameMgr", () => new GameObject("GameMgr").AddComponent<GameMgr>());
		new GameObject("GameManagerSeed").AddComponent<GameManagerSeed>();
		new GameObject("GameTitle").AddComponent<GameTitleController>();
		// Records the frame in which BootSystem first appears; until then no view scene may be
		// shown, and bootFrame > 0 requires the boot to take longer than the first frame.
		int bootFrame = -1;
		for (int i = 0; i < 20; i++)
		{
			bool booted = Toolbox.BootSystem != null;
			EngineLoop.Frame();
			if (!booted && Toolbox.BootSystem != null) bootFrame = i;
			if (bootFrame < 0) Assert.True(UIManager.GetInstance() == null || UIManager.GetInstance().CurrentViewScene == null);
		}
		Assert.True(bootFrame > 0);
		Assert.Equal(UIManager.ViewScene.Splash, UIManager.GetInstance().CurrentViewScene);
	}

	[Fact]
	public void AspectCameraFitsTheAspectToTheScreen()
	{
		Camera camera = new GameObject("camera").AddComponent<Camera>();
		camera.gameObject.AddComponent<AspectCamera>();
		EngineLoop.Frame();
		// 0.75 is the orthographic size on the engine's starting screen; switching to a 1080x1920
		// portrait screen raises it to about 2.37.
		Assert.Equal(0.75f, camera.orthographicSize, 3);
		Screen.SetResolution(1080, 1920, true);
		EngineLoop.Frame();
		Assert.Equal(2.37f, camera.orthographicSize, 2);
	}

	[Fact]
	public void AspectCameraPerspectiveSetsTheFieldOfViewOnceGameMgrExists()
	{
		Camera camera = new GameObject("camera").AddComponent<Camera>();
		camera.gameObject.AddComponent<AspectCameraPerspective>();
		EngineLoop.Frame();
		// The field of view stays at 60 until a GameMgr exists, then becomes about 58.7 and keeps
		// that value after the resolution change.
		Assert.Equal(60f, camera.fieldOfView);

		new GameObject("GameMgr").AddComponent<GameMgr>();
		EngineLoop.Frame();
		Assert.Equal(58.7f, camera.fieldOfView, 1);

		Screen.SetResolution(1080, 1920, true);
		EngineLoop.Frame();
		Assert.Equal(58.7f, camera.fieldOfView, 1);
	}

	[Fact]
	public void TextTableHoldsEveryKeyTheScriptsUse()
	{
		Boot();
		// Walks up four directories from the test output to the game's src folder and collects
		// every quoted key made of letters, an underscore and four digits.
		string src = Path.Combine(AppContext.BaseDirectory, "../../../../src");
		string[] keys = Directory.GetFiles(src, "*.cs", SearchOption.AllDirectories)
			.SelectMany(f => Regex.Matches(File.ReadAllText(f), "\"([A-Za-z]+_[0-9]{4})\"").Select(m => m.Groups[1].Value))
			.Distinct().ToArray();
		Assert.True(keys.Length > 40);
		// A key counts as missing when Get returns the key itself; the last two checks show
		// arguments filling the placeholders in order.
		Assert.All(keys, k => Assert.NotEqual(k, Data.SystemText.Get(k)));
		Assert.Equal("Copy the deck \"Alpha\"?", Data.SystemText.Get("Card_0112", new string[] { "Alpha" }));
		Assert.Equal("Bob's play 12/14 10:00", Data.SystemText.Get("VideoHosting_0045", new string[] { "Bob", "12/14 10:00" }));
	}
}
