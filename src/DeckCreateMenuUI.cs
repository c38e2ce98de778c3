/*
 * Shows a deck-creation menu with four buttons: create a new deck, create an automatic deck, copy
 * an existing deck, or import a deck from a code. The new and auto buttons set static flags on
 * DeckCardEditUI and switch to class selection. The copy and code buttons open dialogs and hide
 * this menu through Visible until the dialog closes. The code path runs in order: input dialog,
 * then returnCodeInput, then a network task, then a success dialog, then ChangeViewFromDeckCode.
 * OnSelectFinally is called at the end of each path that finishes, including a failed code lookup.
 */
using System;
using System.Linq;
using Cute;
using Cute.Toolbox;
using UnityEngine;
using Wizard;

public class DeckCreateMenuUI : MonoBehaviour
{
    [SerializeField]
    private UIButton m_btnCreateNew;

    [SerializeField]
    private UIButton m_btnCopy;

    [SerializeField]
    private UIButton m_btnDeckCode;

    [SerializeField]
    private UIButton m_btnAutoDeck;

    private DialogBase m_nameEditDialog;

    private string m_deckCode;

    private UIInput _deckCodeInput = null;


    /// <summary>
    /// Set by the owner and invoked through Call after a scene change or a failed deck-code
    /// request, but not when a dialog is cancelled.
    /// </summary>
    public Action OnSelectFinally { set; get; }

    /// <summary>
    /// Write-only; hides or shows the menu by enabling the panel of this object's UIWidget, and
    /// does nothing if there is no widget or panel.
    /// </summary>
    private bool Visible
    {
        set
        {
            UIWidget widget = GetComponent<UIWidget>();
            if ((widget != null) && (widget.panel != null))
            {
                widget.panel.enabled = value;
            }
        }
    }

    /// <summary>
    /// Each assignment replaces any onClick already set on that button's listener.
    /// </summary>
    void Start()
    {
        UIEventListener.Get(m_btnCreateNew.gameObject).onClick = OnClickCreateNew;
        UIEventListener.Get(m_btnCopy.gameObject).onClick = OnClickCopy;
        UIEventListener.Get(m_btnDeckCode.gameObject).onClick = OnClickDeckCode;
        UIEventListener.Get(m_btnAutoDeck.gameObject).onClick = OnClickAutoDeck;
    }

    private void OnClickCreateNew(GameObject g)
    {
        GameMgr.GetIns().GetSoundMgrIns().PlaySe(Se.TYPE.SYS_COMMON_BUTTON);

        // All three static flags are reset so settings from an earlier copy or code import do not
        // carry into this edit session; auto creation differs from this only by IsCreateAuto.
        Wizard.DeckCardEdit.DeckCardEditUI.CopySrcDeckData = null;
        Wizard.DeckCardEdit.DeckCardEditUI.IsCreatedByBuilder = false;
        Wizard.DeckCardEdit.DeckCardEditUI.IsCreateAuto = false;
        ClassSelectionPage.m_Mode = ClassSelectionPage.eMode.DeckEdit;

        UIManager.GetInstance().ChangeViewScene(UIManager.ViewScene.ClassSelectionPage, null);

        OnSelectFinally.Call();
    }

    private void OnClickCopy(GameObject g)
    {
        GameMgr.GetIns().GetSoundMgrIns().PlaySe(Se.TYPE.SYS_COMMON_BUTTON);
        GameMgr.GetIns().GetDataMgrIns().m_BattleType = DataMgr.BattleType.NONE;

        UIManager uiMgr = UIManager.GetInstance();
        DialogBase deckSelectDialog;
        string msg = Data.SystemText.Get("Card_0109");
        // The menu stays hidden until the deck window starts closing, and the chosen deck is
        // routed to returnDeckSelect through UIManager.OnSelectDeck.
        deckSelectDialog = uiMgr.creatDeckWindow(gameObject, false, 0, false, msg);
        deckSelectDialog.OnCloseStart = () => {
            Visible = true;
        };
        UIManager.GetInstance().OnSelectDeck = returnDeckSelect;
        Visible = false;
    }

    private void OnClickDeckCode(GameObject g)
    {
        GameMgr.GetIns().GetSoundMgrIns().PlaySe(Se.TYPE.SYS_COMMON_BUTTON);

        // The dialog is kept in a field because OnChangeCodeInput and returnCodeInput read it
        // later.
        m_nameEditDialog = UIManager.GetInstance().CreateInputDialogClose(16, 16, UIInput.KeyboardType.Default);
        m_nameEditDialog.InputAreaObjs.labels[2].text = Data.SystemText.Get("Card_0110");
        m_nameEditDialog.InputAreaObjs.labels[3].text = string.Empty;
        m_nameEditDialog.SetTitleLabel(Data.SystemText.Get("Card_0111"));
        // returnCodeInput is named here as a string, so renaming that method would stop the
        // confirm button from reaching it.
        m_nameEditDialog.SetReturnMsg(this.gameObject, "returnCodeInput", string.Empty, string.Empty, string.Empty);
        m_nameEditDialog.SetPanelDepth(2000);
        m_nameEditDialog.onCloseWithoutSelect = () =>
        {
            Visible = true;
        };
        // The first button starts disabled, and OnChangeCodeInput enables it once the code is long
        // enough.
        m_nameEditDialog.SetButtonDisable(true, false, false, false);
        this.Visible = false;

        // If no UIInput is found, no change listener is attached and the confirm button stays
        // disabled.
        _deckCodeInput = m_nameEditDialog.GetComponentInChildren<UIInput>();
        if (_deckCodeInput != null)
        {
            _deckCodeInput.onChange.Add(new EventDelegate(OnChangeCodeInput));
        }
    }

    private void OnClickAutoDeck(GameObject g)
    {
        GameMgr.GetIns().GetSoundMgrIns().PlaySe(Se.TYPE.SYS_COMMON_BUTTON);

        Wizard.DeckCardEdit.DeckCardEditUI.CopySrcDeckData = null;
        Wizard.DeckCardEdit.DeckCardEditUI.IsCreatedByBuilder = false;
        Wizard.DeckCardEdit.DeckCardEditUI.IsCreateAuto = true;
        ClassSelectionPage.m_Mode = ClassSelectionPage.eMode.DeckEdit;

        UIManager.GetInstance().ChangeViewScene(UIManager.ViewScene.ClassSelectionPage, null);

        OnSelectFinally.Call();
    }

    /// <summary>
    /// Default decks come from the dictionary indexer, which throws if deckID is missing. The
    /// confirm action uses the captured deck as the copy source, closes the deck window and goes
    /// straight to DeckCardEdit, skipping class selection.
    /// </summary>
    private void returnDeckSelect(int deckID, bool isDefault, bool isBattleEnd)
    {
        DataMgr dataMgr = GameMgr.GetIns().GetDataMgrIns();
        DeckData deck = null;
        if (isDefault)
        {
            deck = dataMgr.m_DefaultDeckDataDict[deckID];
        }
        else
        {
            deck = dataMgr.GetCustomDeck_UsingDeckId(deckID);
        }

        DialogBase confirmDialog;
        confirmDialog = UIManager.GetInstance().CreateDialogClose(false);
        confirmDialog.SetTitleLabel(Data.SystemText.Get("Card_0121"));
        confirmDialog.SetText(Data.SystemText.Get("Card_0112", new string[] { deck.GetDeckName() }), false);
        confirmDialog.SetButtonLayout(DialogBase.ButtonLayout.BlueBtn_CancelBtn);
        confirmDialog.SetButtonText(Data.SystemText.Get("Card_0122"), null, null);
        confirmDialog.onPushButton1 = () =>
        {
            Wizard.DeckCardEdit.DeckCardEditUI.CopySrcDeckData = deck;
            Wizard.DeckCardEdit.DeckCardEditUI.IsCreatedByBuilder = false;
            Wizard.DeckCardEdit.DeckCardEditUI.IsCreateAuto = false;

            UIManager.GetInstance().closeDeckWindow();
            UIManager.GetInstance().ChangeViewScene(UIManager.ViewScene.DeckCardEdit, null);

            OnSelectFinally.Call();
        };
        confirmDialog.SetPanelDepth(100);
    }

    public void OnChangeCodeInput()
    {
        // For example, "AB1" (length 3) keeps the button disabled and "AB12" (length 4) enables
        // it. This needs OnClickDeckCode to have run first.
        m_nameEditDialog.SetButtonDisable(_deckCodeInput.value.Length < 4, false, false, false);
    }

    private void returnCodeInput()
    {
        // The code is read from the dialog's first label rather than from _deckCodeInput.value.
        m_deckCode = m_nameEditDialog.InputAreaObjs.labels[0].text;

        GetDeckDataFromCodeTask getDeckDataFromCodeTask = new GetDeckDataFromCodeTask();
        getDeckDataFromCodeTask.SetParameter(m_deckCode);

        // The request runs as a coroutine on this component, and both failure overloads only call
        // OnSelectFinally.
        StartCoroutine(NetworkManager.Connect(getDeckDataFromCodeTask, new Action<NetworkTask.ResultCode>(OnSuccessDeckCodeInfo), new Action<NetworkTask.ResultCode>(OnFailedDeckCodeInfo), new Action<int>(OnFailedDeckCodeInfo), false));
    }

    /// <summary>
    /// errorcode is not inspected. The scene change happens when this dialog starts closing.
    /// </summary>
    private void OnSuccessDeckCodeInfo(NetworkTask.ResultCode errorcode)
    {
        DialogBase confirmDialog;
        confirmDialog = UIManager.GetInstance().CreateDialogClose(false);
        confirmDialog.SetTitleLabel(Data.SystemText.Get("Card_0142"));
        confirmDialog.SetText(Data.SystemText.Get("Card_0115"), false);
        confirmDialog.SetButtonLayout(DialogBase.ButtonLayout.OkBtn);
        confirmDialog.SetPanelDepth(2000);
        confirmDialog.OnCloseStart = ChangeViewFromDeckCode;

    }

    private void OnFailedDeckCodeInfo(NetworkTask.ResultCode errorcode)
    {
        OnSelectFinally.Call();
    }

    private void OnFailedDeckCodeInfo(int errorcode)
    {
        OnSelectFinally.Call();
    }

    /// <summary>
    /// Builds a fresh deck from Data.DeckDataFromDeckCode, which must already hold the fetched
    /// result. It has an empty name and sleeve 1, and is marked complete and available.
    /// IsCreatedByBuilder set to true is what sets this path apart from a plain copy.
    /// </summary>
    private void ChangeViewFromDeckCode()
    {
        DeckData copySrcDeckData = new DeckData();
        copySrcDeckData.SetDeckClassID(Data.DeckDataFromDeckCode.clan_id);
        copySrcDeckData.SetDeckName(string.Empty);
        copySrcDeckData.SetDeckSleeveID(1);
        copySrcDeckData.SetDeckIsComplete(true);
        copySrcDeckData.SetDeckIsAvailable(true);
        copySrcDeckData.SetCardIdList(Data.DeckDataFromDeckCode.card_ids.ToList());

        Wizard.DeckCardEdit.DeckCardEditUI.CopySrcDeckData = copySrcDeckData;
        Wizard.DeckCardEdit.DeckCardEditUI.IsCreatedByBuilder = true;
        Wizard.DeckCardEdit.DeckCardEditUI.IsCreateAuto = false;
        UIManager.GetInstance().ChangeViewScene(UIManager.ViewScene.DeckCardEdit, null);

        OnSelectFinally.Call();
    }
}
