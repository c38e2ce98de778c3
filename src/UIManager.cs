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
