using UnityEngine;

/// <summary>
/// Changes the game's view scenes and creates its dialogs and windows.
/// </summary>
public class UIManager : MonoBehaviour
{
	public enum ViewScene
	{
		Splash,
		ClassSelectionPage,
		DeckCardEdit,
	}

	public class ChangeViewSceneParam
	{
		public bool IsSimpleChange { get; set; }
	}

	private static UIManager s_Instance;

	/// <summary>The view scene last changed to; the next screen is decided by it.</summary>
	public ViewScene? CurrentViewScene { get; private set; }
	public ChangeViewSceneParam CurrentViewSceneParam { get; private set; }

	public static UIManager GetInstance()
	{
		return s_Instance;
	}

	void Awake()
	{
		s_Instance = this;
	}

	public void ChangeViewScene(ViewScene viewScene, ChangeViewSceneParam param)
	{
		CurrentViewScene = viewScene;
		CurrentViewSceneParam = param;
	}
}
