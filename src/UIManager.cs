using System;
using System.Collections.Generic;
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

	private static Dictionary<UIWidget, Color> s_GreyColorDict = new Dictionary<UIWidget, Color>(ReferenceEqualityComparer.Instance);

	/// <summary>The view scene last changed to; the next screen is decided by it.</summary>
	public ViewScene? CurrentViewScene { get; private set; }
	public ChangeViewSceneParam CurrentViewSceneParam { get; private set; }

	public static UIManager GetInstance()
	{
		return s_Instance;
	}

	/// <summary>
	/// Greys the object (its widgets grey, its buttons disabled), or with false turns it back: the
	/// widgets get the colours they had before and the buttons are enabled.
	/// </summary>
	public static void SetObjectToGrey(GameObject go, bool isGrey)
	{
		foreach (UIWidget widget in go.GetComponentsInChildren<UIWidget>(true))
		{
			Color color;
			if (isGrey && !s_GreyColorDict.ContainsKey(widget))
			{
				s_GreyColorDict[widget] = widget.color;
				widget.color = new Color(0.5f, 0.5f, 0.5f, widget.color.a);
			}
			else if (!isGrey && s_GreyColorDict.TryGetValue(widget, out color))
			{
				widget.color = color;
				s_GreyColorDict.Remove(widget);
			}
		}
		foreach (UIButton button in go.GetComponentsInChildren<UIButton>(true))
		{
			button.isEnabled = !isGrey;
		}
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

	/// <summary>Opens a dialog that closes when a button is pressed; with isInputDialog it shows its input area.</summary>
	public DialogBase CreateDialogClose(bool isInputDialog)
	{
		GameObject go = Instantiate(Resources.Load<GameObject>("Prefab/UI/Dialog/DialogBase"));
		DialogBase dialog = go.GetComponent<DialogBase>();
		dialog.InputAreaObjs.gameObject.SetActive(isInputDialog);
		return dialog;
	}

	/// <summary>
	/// Opens a dialog with an input of at most maxLength characters, sized to show showLength of
	/// them; what is typed is shown on InputAreaObjs.labels[0].
	/// </summary>
	public DialogBase CreateInputDialogClose(int maxLength, int showLength, UIInput.KeyboardType keyboardType)
	{
		DialogBase dialog = CreateDialogClose(true);
		UIInput input = dialog.InputAreaObjs.GetComponentInChildren<UIInput>();
		input.characterLimit = maxLength;
		input.keyboardType = keyboardType;
		dialog.SetButtonLayout(DialogBase.ButtonLayout.OkBtn);
		return dialog;
	}

	public enum UrlType
	{
		NICONICO,
		NICONICO_PUBLISH,
	}

	public enum WebViewType
	{
		HELP,
	}

	private static readonly string[] s_Urls = { "https://www.nicovideo.jp/", "https://live.nicovideo.jp/" };

	private VideoHostingHUD m_VideoHostingHUD;

	/// <summary>Shows the video hosting overlay in the mode; an overlay already in that mode stays.</summary>
	public void CreateVideoHostingHUD(VideoHostingHUD.HUDMode mode)
	{
		if (m_VideoHostingHUD != null && m_VideoHostingHUD.Mode == mode)
		{
			return;
		}
		DestroyVideoHostingHUD();
		m_VideoHostingHUD = Instantiate(Resources.Load<GameObject>("Prefab/VideoHosting/VideoHostingHUD")).GetComponent<VideoHostingHUD>();
		m_VideoHostingHUD.Mode = mode;
	}

	public void DestroyVideoHostingHUD()
	{
		if (m_VideoHostingHUD != null)
		{
			Destroy(m_VideoHostingHUD.gameObject);
		}
		m_VideoHostingHUD = null;
	}

	public VideoHostingHUD GetVideoHostingHUD()
	{
		return m_VideoHostingHUD;
	}

	/// <summary>Opens the settings dialog that holds the settings of the type.</summary>
	public DialogBase createSetting(Wizard.Dialog.Setting.SettingBase.Type type)
	{
		DialogBase dialog = CreateDialogClose(false);
		dialog.SetSize(DialogBase.Size.L);
		dialog.SetButtonLayout(DialogBase.ButtonLayout.OkBtn);
		GameObject setting = new GameObject(type.ToString());
		setting.AddComponent<Wizard.Dialog.Setting.SettingBase>().m_Type = type;
		dialog.SetObj(setting);
		return dialog;
	}

	/// <summary>Asks whether to open the site in the browser; OK opens it.</summary>
	public void CreateOpenURLWindow(UrlType type)
	{
		string url = s_Urls[(int)type];
		DialogBase dialog = CreateDialogClose(false);
		dialog.SetSize(DialogBase.Size.S);
		dialog.SetButtonLayout(DialogBase.ButtonLayout.BlueBtn_CancelBtn);
		dialog.SetText(url);
		dialog.onPushButton1 += () => Application.OpenURL(url);
	}

	/// <summary>Shows the tip of the type the first time only.</summary>
	public void CheckFirstTips(Wizard.FirstTips.TipsType type)
	{
		string key = "FIRST_TIPS_" + type;
		if (Wizard.PlayerPrefsWrapper.GetBool(key))
		{
			return;
		}
		Wizard.PlayerPrefsWrapper.SetBool(key, true);
		DialogBase dialog = CreateDialogClose(false);
		dialog.SetButtonLayout(DialogBase.ButtonLayout.OkBtn);
		dialog.SetObj(Instantiate(Resources.Load<GameObject>("Prefab/UI/FirstTips/" + type)));
	}

	/// <summary>Opens a dialog holding the web view screen of the page type (the platform web view draws the page over it).</summary>
	public DialogBase OpenWebView(WebViewType type)
	{
		DialogBase dialog = CreateDialogClose(false);
		dialog.SetSize(DialogBase.Size.L);
		dialog.SetButtonLayout(DialogBase.ButtonLayout.OkBtn);
		GameObject screen = new GameObject(type.ToString());
		screen.AddComponent<Wizard.WebViewScreen>();
		dialog.SetObj(screen);
		return dialog;
	}

	/// <summary>Told the chosen deck's id, whether it is a default deck, and the picker's isBattleEnd.</summary>
	public Action<int, bool, bool> OnSelectDeck;

	private DialogBase m_DeckWindow;

	/// <summary>
	/// Opens the deck picker with msg as its text: one item per deck DataMgr holds (default decks,
	/// then custom decks), each showing its name and holding its id in a DeckIndex; choosing an item
	/// calls OnSelectDeck and leaves the picker open. The menu's picker is the plain one: parent,
	/// isBattle and battleIndex are not read.
	/// </summary>
	public DialogBase creatDeckWindow(GameObject parent, bool isBattle, int battleIndex, bool isBattleEnd, string msg)
	{
		m_DeckWindow = CreateDialogClose(false);
		m_DeckWindow.SetText(msg);
		m_DeckWindow.SetButtonLayout(DialogBase.ButtonLayout.OkBtn);
		m_DeckWindow.transform.FindChild("Frame/Button1").gameObject.SetActive(false);
		GameObject list = new GameObject("DeckList");
		DataMgr dataMgr = GameMgr.GetIns().GetDataMgrIns();
		foreach (KeyValuePair<int, DeckData> deck in dataMgr.m_DefaultDeckDataDict)
		{
			AddDeckItem(list, deck.Key, deck.Value, true, isBattleEnd);
		}
		foreach (KeyValuePair<int, DeckData> deck in dataMgr.m_CustomDeckDataDict)
		{
			AddDeckItem(list, deck.Key, deck.Value, false, isBattleEnd);
		}
		m_DeckWindow.SetObj(list);
		return m_DeckWindow;
	}

	private void AddDeckItem(GameObject list, int deckId, DeckData deck, bool isDefault, bool isBattleEnd)
	{
		GameObject item = NGUITools.AddChild(list, Resources.Load<GameObject>("Prefab/UI/Dialog/DeckItem"));
		DeckIndex index = item.GetComponent<DeckIndex>();
		index.DeckId = deckId;
		item.GetComponentInChildren<UILabel>().text = deck.GetDeckName();
		item.GetComponent<UIButton>().onClick.Add(new EventDelegate(() => OnSelectDeck(index.DeckId, isDefault, isBattleEnd)));
	}

	/// <summary>Closes the deck picker when it is open.</summary>
	public void closeDeckWindow()
	{
		if (m_DeckWindow != null)
		{
			m_DeckWindow.Close();
		}
	}
}
