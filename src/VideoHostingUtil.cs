/*
 * Coordinates the game's video recording and live publishing features on the UI side. It keeps
 * in-memory record and publish mode switches, stores a set of on/off options as bits of one
 * integer in player prefs, builds the info, warning and error dialogs, and drives the video
 * hosting HUD. Most entry points are static and reach per-instance state through the singleton
 * instance, so the component must exist before they run. The public On... methods pass events on
 * to the HUD when one exists. Pausing for privacy screens and resuming afterwards are paired
 * through the AutoPauseRecording and AutoPausePublishing bits, which mark that a pause came from
 * this code rather than from the player.
 */
using System.Collections.Generic;
using UnityEngine;

public class VideoHostingUtil : SingletonMonoBehaviour<VideoHostingUtil>
{
    /// <summary>
    /// The default face camera window size equals the minimum bounds below. Together with the
    /// maximums, they allow a range of 72 to 400 on each axis.
    /// </summary>
    public const int FACECAMERAWINDOW_WIDTH_DEFAULT = 72;
    public const int FACECAMERAWINDOW_HEIGHT_DEFAULT = 72;
    public const float FACECAMERAWINDOW_WIDTH_MIN = 72.0f;
    public const float FACECAMERAWINDOW_WIDTH_MAX = 400.0f;
    public const float FACECAMERAWINDOW_HEIGHT_MIN = 72.0f;
    public const float FACECAMERAWINDOW_HEIGHT_MAX = 400.0f;
    /// <summary>
    /// Panel depth for the dialogs that raise themselves here. OnError stacks further error dialogs
    /// five units apart above it.
    /// </summary>
    public const int VIDEOHOSTING_DIALOG_OVERLAY_DEPTH = 5000;
    public const int VIDEOHOSTING_OPTION_DEFAULT = 1;

    /// <summary>
    /// Screens that change which HUD controls respond in SetHUDScene. Default shares Home's value,
    /// so passing Default takes the Home case.
    /// </summary>
    public enum HUDScene
    {
        Title,
        Home,
        Battle,
        BattleResult,
        RoomMatchRobby,
        Default = Home
    }

    /// <summary>
    /// Each member's numeric value is its bit position in the integer stored under
    /// VIDEOHOSTING_FLAGS. For example, AutoPauseRecording is 7 and uses mask 1 &lt;&lt; 7 = 128.
    /// Max is only a bound and the flag accessors reject it. New options must go before it, and
    /// there can be at most 32, since 1 &lt;&lt; n on an int gives distinct masks only for n from 0
    /// to 31.
    /// </summary>
    public enum Option
    {
        EnemyNameDisplay,
        RecordPauseInMenu,
        UseRecordingFaceCamera,
        UseRecordingMicrophone,
        UsePublishingFaceCamera,
        UsePublishingMicrophone,
        NicoNicoNotificationAgreement,
        AutoPauseRecording,
        AutoPausePublishing,
        IsPublishing,
        Max
    }

    /// <summary>
    /// In-memory mode switches read by the HUD setup, the face camera switch and the name hiding.
    /// Nothing here writes them to player prefs, unlike the IsPublishing option bit.
    /// </summary>
    private bool _isRecordModeEnable = false;
    private bool _isPublishModeEnable = false;

    /// <summary>
    /// Prefab instantiated as the body of the notification dialog. Its NguiObjs component must hold
    /// at least one toggle, three buttons and four labels, because CreateNicoNicoNotification
    /// indexes them directly.
    /// </summary>
    [SerializeField]
    private GameObject _niconicoNotifcation;

    /// <summary>
    /// Last value of the agreement toggle. It gates the OK handler and picks which sound the agree
    /// button plays.
    /// </summary>
    private bool _isNicoNicoAgree;
    /// <summary>
    /// The notification dialog currently shown, kept so the toggle handler can switch its first
    /// button. OnNotificationClose clears it.
    /// </summary>
    private DialogBase _notificationDialog;
    /// <summary>
    /// Number of error dialogs stacked by OnError, used to lift each new one above the last. It
    /// stays between 0 and 100.
    /// </summary>
    private int _errorDialogDepthIndex;

    public static int GetFaceCameraWindowXDefault()
    {
        return 40;
    }

    /// <summary>
    /// The Y default follows the current screen height; for example, a 720-pixel-high screen gives
    /// 600.
    /// </summary>
    public static int GetFaceCameraWindowYDefault()
    {
        return Screen.height - 120;
    }

    /// <summary>
    /// Tag lists filled once from system text by _CacheTagList. The getters hand out these same
    /// list objects, so a caller that edits a returned list changes it for every later caller.
    /// </summary>
    private static List<string> _tagRecordingEditable = new List<string>(2);
    private static List<string> _tagRecordingUnEditable = new List<string>(2);
    private static List<string> _tagPublishingUnEditable = new List<string>(3);
    private static bool _isTagCached = false;

    /// <summary>
    /// Loads the tag texts on first use. If system text is not loaded yet, it returns without
    /// setting _isTagCached, so a later call retries and the getters return empty lists in the
    /// meantime. The publishing list reuses both recording-uneditable keys plus the second
    /// recording-editable key, giving three entries.
    /// </summary>
    private static void _CacheTagList()
    {
        if (_isTagCached)
        {
            return;
        }

        if (Wizard.Data.SystemText == null)
        {
            return;
        }
        var systemText = Wizard.Data.SystemText;

        _tagRecordingUnEditable.Add(systemText.Get("VideoHosting_0041"));
        _tagRecordingUnEditable.Add(systemText.Get("VideoHosting_0042"));
        _tagRecordingEditable.Add(systemText.Get("VideoHosting_0043"));
        _tagRecordingEditable.Add(systemText.Get("VideoHosting_0044"));
        _tagPublishingUnEditable.Add(systemText.Get("VideoHosting_0041"));
        _tagPublishingUnEditable.Add(systemText.Get("VideoHosting_0042"));
        _tagPublishingUnEditable.Add(systemText.Get("VideoHosting_0044"));

        _isTagCached = true;
    }

    public static bool GetRecordModeEnable()
    {
        return instance._isRecordModeEnable;
    }

    public static void SetRecordModeEnable(bool isEnable)
    {
        instance._isRecordModeEnable = isEnable;
    }

    public static bool GetPublishModeEnable()
    {
        return instance._isPublishModeEnable;
    }

    public static void SetPublishModeEnable(bool isEnable)
    {
        instance._isPublishModeEnable = isEnable;
    }

    /// <summary>
    /// Reads one option bit from the shared flags integer. Out-of-range values, such as Max or an
    /// int cast to Option, return false instead of testing a bit. Example: stored flags 129 have
    /// bits 0 and 7 set, so EnemyNameDisplay and AutoPauseRecording read true (129 &amp; 128 = 128)
    /// and every other option reads false.
    /// </summary>
    public static bool GetOptionFlagFromPlayerPrefs(Option option)
    {
        if (option < Option.EnemyNameDisplay || option >= Option.Max)
        {
            return false;
        }

        int flags = Wizard.PlayerPrefsWrapper.GetValue(Wizard.PlayerPrefsWrapper.VIDEOHOSTING_FLAGS);

        return !(0 == (flags & (1 << (int)option)));
    }

    /// <summary>
    /// Read-modify-write of the same integer, so the other options' bits are kept. Example:
    /// clearing AutoPauseRecording on 129 gives 129 &amp; ~128 = 1, and setting it again gives 1 |
    /// 128 = 129. Out-of-range options change nothing.
    /// </summary>
    public static void SetOptionFlagFromPlayerPrefs(Option option, bool enable)
    {
        if (option < Option.EnemyNameDisplay || option >= Option.Max)
        {
            return;
        }

        var flags = Wizard.PlayerPrefsWrapper.GetValue(Wizard.PlayerPrefsWrapper.VIDEOHOSTING_FLAGS);
        if (enable)
        {
            flags |= 1 << (int)option;
        }
        else
        {
            flags &= ~(1 << (int)option);
        }

        Wizard.PlayerPrefsWrapper.SetValue(Wizard.PlayerPrefsWrapper.VIDEOHOSTING_FLAGS, flags);
    }

    /// <summary>
    /// Entry point for the settings screen. Until the agreement bit is stored, the notification
    /// dialog is shown instead; its OK handler stores the bit and calls back here after one second,
    /// so the second pass reaches the later branches. While a recording or publish is running, only
    /// a message dialog opens and the settings screen is not reached.
    /// </summary>
    public static void CreateVideoHostingSetting()
    {
        if (!GetOptionFlagFromPlayerPrefs(Option.NicoNicoNotificationAgreement))
        {
            VideoHostingUtil.CreateNicoNicoNotification();
        }
        else if (VideoHostingManager.instance.IsRecording() || VideoHostingManager.instance.IsPublising())
        {
            var systemText = Wizard.Data.SystemText;
            var dialog = UIManager.GetInstance().CreateDialogClose(false);
            dialog.SetSize(DialogBase.Size.S);
            dialog.SetButtonLayout(DialogBase.ButtonLayout.OkBtn);
            dialog.SetText(systemText.Get("VideoHosting_0067"));
            dialog.SetTitleLabel(systemText.Get("Common_0021"));
        }
        else
        {
            // Opens the publish settings screen and gives it the shared settings title.
            var dialog = UIManager.GetInstance().createSetting(Wizard.Dialog.Setting.SettingBase.Type.VIDEOHOSTING_SETTING_PUBLISH);
            dialog.SetTitleLabel(GetVideoHostingSettingTitle());
        }
    }

    /// <summary>
    /// Builds the notification dialog around a new copy of the _niconicoNotifcation prefab and
    /// wires the prefab's toggle and buttons to the static handlers below. The first button flag
    /// starts as true. OnClickNicoNicoNotificationAgree later sets it to the inverse of the toggle,
    /// which ties that button to the agreement state.
    /// </summary>
    public static void CreateNicoNicoNotification()
    {
        var systemText = Wizard.Data.SystemText;
        instance._notificationDialog = UIManager.GetInstance().CreateDialogClose(false);
        instance._notificationDialog.SetSize(DialogBase.Size.M);
        instance._notificationDialog.SetButtonLayout(DialogBase.ButtonLayout.BlueBtn_CancelBtn);
        instance._notificationDialog.SetTitleLabel(systemText.Get("VideoHosting_0037"));
        instance._notificationDialog.SetButtonText(systemText.Get("Common_0004"), systemText.Get("Common_0005"));
        instance._notificationDialog.SetButtonDisable(true, false, false, false);

        instance._notificationDialog.onPushButton1 += VideoHostingUtil.OnClickNicoNicoNotificationOK;
        instance._notificationDialog.onPushButton2 += VideoHostingUtil.OnNotificationClose;

        var obj = Instantiate(instance._niconicoNotifcation);
        instance._notificationDialog.SetObj(obj);
        NguiObjs nguiObjs = obj.GetComponent<NguiObjs>();

        nguiObjs.toggles[0].onChange.Add(new EventDelegate(VideoHostingUtil.OnClickNicoNicoNotificationAgree));
        nguiObjs.buttons[0].onClick.Add(new EventDelegate(VideoHostingUtil.OnClickNicoNico));
        nguiObjs.buttons[1].onClick.Add(new EventDelegate(VideoHostingUtil.OnClickNicoNama));
        nguiObjs.buttons[2].onClick.Add(new EventDelegate(VideoHostingUtil.OnClickNicoNicoNotificationAgreeButton));


        nguiObjs.labels[0].text = systemText.Get("VideoHosting_0034");
        nguiObjs.labels[1].text = systemText.Get("VideoHosting_0035");
        nguiObjs.labels[2].text = systemText.Get("Title_0015");
        nguiObjs.labels[3].text = systemText.Get("VideoHosting_0036");
    }

    static void OnClickNicoNico()
    {
        GameMgr.GetIns().GetSoundMgrIns()
               .PlaySe(Se.TYPE.SYS_BTN_DECIDE);
        UIManager.GetInstance().CreateOpenURLWindow(UIManager.UrlType.NICONICO);
    }

    static void OnClickNicoNama()
    {
        GameMgr.GetIns().GetSoundMgrIns()
               .PlaySe(Se.TYPE.SYS_BTN_DECIDE);
        UIManager.GetInstance().CreateOpenURLWindow(UIManager.UrlType.NICONICO_PUBLISH);
    }

    /// <summary>
    /// Runs inside the toggle's onChange, where NGUI's UIToggle.current is the toggle that changed,
    /// so its value is the new agreement state.
    /// </summary>
    static void OnClickNicoNicoNotificationAgree()
    {
        instance._isNicoNicoAgree = UIToggle.current.value;

        instance._notificationDialog.SetButtonDisable(!instance._isNicoNicoAgree, false, false, false);
    }

    /// <summary>
    /// Only gives audio feedback; the agreement is stored by OnClickNicoNicoNotificationOK, not
    /// here.
    /// </summary>
    static void OnClickNicoNicoNotificationAgreeButton()
    {
        GameMgr.GetIns().GetSoundMgrIns()
               .PlaySe(instance._isNicoNicoAgree ? Se.TYPE.SYS_BTN_DECIDE : Se.TYPE.SYS_BTN_CANCEL);
    }

    /// <summary>
    /// Without agreement, nothing is stored and the settings screen does not open. With it, the bit
    /// is stored first, so the delayed CreateVideoHostingSetting call skips the notification branch
    /// instead of showing the dialog again.
    /// </summary>
    static void OnClickNicoNicoNotificationOK()
    {
        if (instance._isNicoNicoAgree)
        {
            SetOptionFlagFromPlayerPrefs(Option.NicoNicoNotificationAgreement, true);

            UIManager.GetInstance().CheckFirstTips(Wizard.FirstTips.TipsType.VideoSharing);
            instance.StartCoroutine(VideoHostingUtil.CreateVideoHostingSettingDelayed());
        }
    }

    /// <summary>
    /// A single WaitForSeconds reused by every delayed settings run, giving a one-second wait each
    /// time.
    /// </summary>
    WaitForSeconds _waitObj = new WaitForSeconds(1.0f);
    static System.Collections.IEnumerator CreateVideoHostingSettingDelayed()
    {
        yield return instance._waitObj;
        VideoHostingUtil.CreateVideoHostingSetting();
    }

    /// <summary>
    /// Only drops the reference. The agreement bit is left as it was, so without agreement the
    /// notification appears again on the next CreateVideoHostingSetting.
    /// </summary>
    static void OnNotificationClose()
    {
        instance._notificationDialog = null;
    }

    public static string GetVideoHostingSettingTitle()
    {
        var systemText = Wizard.Data.SystemText;
        return systemText.Get("VideoHosting_0003");
    }

    /// <summary>
    /// Built from a format text with the player name as argument 0 and the local time as argument
    /// 1. The time is formatted as month/day then 24-hour hour:minute, so the title changes from
    /// minute to minute.
    /// </summary>
    public static string GetRecordingTitle()
    {
        var systemText = Wizard.Data.SystemText;
        var title =
            string.Format(systemText.Get("VideoHosting_0045"),
                          Wizard.PlayerStaticData.UserName,
                          System.DateTime.Now.ToString("MM/dd HH:mm"));

        return title;
    }

    public static string GetRecordingDesc()
    {
        var systemText = Wizard.Data.SystemText;
        return systemText.Get("VideoHosting_0058");
    }

    /// <summary>
    /// The tag getters trigger the one-time cache load and return the shared lists, which stay
    /// empty while system text is unavailable.
    /// </summary>
    public static List<string> GetRecordingTagEditable()
    {
        if (!_isTagCached)
        {
            _CacheTagList();
        }
        return _tagRecordingEditable;
    }

    public static List<string> GetRecordingTagUnEditable()
    {
        if (!_isTagCached)
        {
            _CacheTagList();
        }
        return _tagRecordingUnEditable;
    }

    /// <summary>
    /// Unlike the recording title, the publishing title takes only the player name, with no time.
    /// </summary>
    public static string GetPublishingTitle()
    {
        var systemText = Wizard.Data.SystemText;
        var title = string.Format(systemText.Get("VideoHosting_0060"),
                                  Wizard.PlayerStaticData.UserName);

        return title;
    }

    public static string GetPublishingDesc()
    {
        var systemText = Wizard.Data.SystemText;
        return systemText.Get("VideoHosting_0059");
    }

    public static List<string> GetPublishingTagUnEditable()
    {
        if (!_isTagCached)
        {
            _CacheTagList();
        }
        return _tagPublishingUnEditable;
    }

    /// <summary>
    /// Recording mode is checked before publishing mode, so if both switches are on, the HUD is
    /// built in Recording mode. With neither on, any existing HUD is destroyed and no scene setup
    /// follows.
    /// </summary>
    public static void CheckAndCreateHUD(HUDScene scene)
    {
        if (GetRecordModeEnable())
        {
            UIManager.GetInstance().CreateVideoHostingHUD(VideoHostingHUD.HUDMode.Recording);
            SetHUDScene(scene);
        }
        else if (GetPublishModeEnable())
        {
            UIManager.GetInstance().CreateVideoHostingHUD(VideoHostingHUD.HUDMode.Publishing);
            SetHUDScene(scene);
        }
        else
        {
            UIManager.GetInstance().DestroyVideoHostingHUD();
        }
    }

    /// <summary>
    /// Decides which HUD controls respond on a given screen. Play and setting start false and the
    /// layer starts at the default, so with neither mode on, or with an unlisted value, both stay
    /// disabled. Home enables both in either mode. Battle, BattleResult and RoomMatchRobby enable
    /// both while recording but only setting while publishing. Title disables both. Only Battle
    /// moves the control buttons to the battle layer.
    /// </summary>
    public static void SetHUDScene(HUDScene scene)
    {
        var hud = UIManager.GetInstance().GetVideoHostingHUD();
        // Without a HUD there is nothing to configure, so a call after DestroyVideoHostingHUD does
        // nothing.
        if (null == hud)
        {
            return;
        }

        bool isEnablePlay = false;
        bool isEnableSetting = false;
        int controlButtonLayer = VideoHostingHUD.CONTROLBUTTON_LAYER_DEFAULT;
        switch (scene)
        {
            case HUDScene.Home:
                if (GetRecordModeEnable())
                {
                    isEnablePlay = true;
                    isEnableSetting = true;
                }
                else if (GetPublishModeEnable())
                {
                    isEnablePlay = true;
                    isEnableSetting = true;
                }
                break;

            case HUDScene.Battle:
                if (GetRecordModeEnable())
                {
                    isEnablePlay = true;
                    isEnableSetting = true;
                }
                else if (GetPublishModeEnable())
                {
                    isEnablePlay = false;
                    isEnableSetting = true;
                }
                controlButtonLayer = VideoHostingHUD.CONTROLBUTTON_LAYER_BATTLE;
                break;

            case HUDScene.BattleResult:
                if (GetRecordModeEnable())
                {
                    isEnablePlay = true;
                    isEnableSetting = true;
                }
                else if (GetPublishModeEnable())
                {
                    isEnablePlay = false;
                    isEnableSetting = true;
                }
                break;

            case HUDScene.RoomMatchRobby:
                if (GetRecordModeEnable())
                {
                    isEnablePlay = true;
                    isEnableSetting = true;
                }
                else if (GetPublishModeEnable())
                {
                    isEnablePlay = false;
                    isEnableSetting = true;
                }
                break;

            case HUDScene.Title:
                if (GetRecordModeEnable())
                {
                    isEnablePlay = false;
                    isEnableSetting = false;
                }
                else if (GetPublishModeEnable())
                {
                    isEnablePlay = false;
                    isEnableSetting = false;
                }
                break;
        }

        hud.SetPushEnablePlay(isEnablePlay);
        hud.SetPushEnableSetting(isEnableSetting);
        hud.SetControlButtonLayer(controlButtonLayer);
    }

    /// <summary>
    /// Runs an action, first warning the player if a publish is live and not paused. In that case
    /// the action is attached to the warning dialog's OnClose and runs only once that dialog
    /// closes. Otherwise the action runs at once; on that path cbClose must not be null, because it
    /// is invoked directly.
    /// </summary>
    public static void CheckPublishingAndExecAction(System.Action cbClose)
    {
        if (VideoHostingManager.instance.IsPublising() &&
            !VideoHostingManager.instance.IsPublishingPause())
        {
            var systemText = Wizard.Data.SystemText;
            var dialog = UIManager.GetInstance().CreateDialogClose(false);
            dialog.SetSize(DialogBase.Size.S);
            dialog.SetButtonLayout(DialogBase.ButtonLayout.OkBtn);
            dialog.SetTitleLabel(systemText.Get("Common_0021"));
            dialog.SetButtonText(systemText.Get("Common_0004"));
            dialog.SetText(systemText.Get("VideoHosting_0069"));
            dialog.SetPanelDepth(VIDEOHOSTING_DIALOG_OVERLAY_DEPTH);
            dialog.OnClose += cbClose;
        }
        else
        {
            cbClose();
        }
    }

    /// <summary>
    /// Defers opening a web view through CheckPublishingAndExecAction, so a live unpaused publish
    /// shows the warning first. The optional close callback is attached to the web view dialog, not
    /// to the warning.
    /// </summary>
    public static void CheckPublishingAndExecWebView(UIManager.WebViewType webviewtype, System.Action cbWebViewClose)
    {
        CheckPublishingAndExecAction(() =>
        {
            var dialog = UIManager.GetInstance().OpenWebView(webviewtype);
            if (null != cbWebViewClose)
            {
                dialog.OnClose += cbWebViewClose;
            }
        });
    }

    /// <summary>
    /// Same message as the busy branch of CreateVideoHostingSetting, but raised to the overlay
    /// depth.
    /// </summary>
    public static void CreateDialogInvalidOperationOnPublishing()
    {
        var systemText = Wizard.Data.SystemText;
        var dialog = UIManager.GetInstance().CreateDialogClose(false);
        dialog.SetSize(DialogBase.Size.S);
        dialog.SetButtonLayout(DialogBase.ButtonLayout.OkBtn);
        dialog.SetText(systemText.Get("VideoHosting_0067"));
        dialog.SetTitleLabel(systemText.Get("Common_0021"));
        dialog.SetPanelDepth(VIDEOHOSTING_DIALOG_OVERLAY_DEPTH);
    }

    /// <summary>
    /// The text is picked from the manager's live state, publishing first. If neither is active,
    /// the dialog opens with no body text.
    /// </summary>
    public static void CreateDialogPrivacyAccount()
    {
        var systemText = Wizard.Data.SystemText;
        var dialog = UIManager.GetInstance().CreateDialogClose(false);
        dialog.SetSize(DialogBase.Size.S);
        dialog.SetButtonLayout(DialogBase.ButtonLayout.OkBtn);
        dialog.SetTitleLabel(systemText.Get("Common_0021"));
        dialog.SetButtonText(systemText.Get("Common_0004"));
        if (VideoHostingManager.instance.IsPublising())
        {
            dialog.SetText(systemText.Get("VideoHosting_0057"));
        }
        else if (VideoHostingManager.instance.IsRecording())
        {
            dialog.SetText(systemText.Get("VideoHosting_0056"));
        }
    }

    public static void CreateDialogAchievementEnter()
    {
        var systemText = Wizard.Data.SystemText;
        var dialog = UIManager.GetInstance().CreateDialogClose(false);
        dialog.SetSize(DialogBase.Size.S);
        dialog.SetButtonLayout(DialogBase.ButtonLayout.OkBtn);
        dialog.SetTitleLabel(systemText.Get("Common_0021"));
        dialog.SetButtonText(systemText.Get("Common_0004"));
        dialog.SetText(systemText.Get("VideoHosting_0072"));
    }

    /// <summary>
    /// First half of a pause-and-resume pair with CreateDialogPrivacyBuyCrystalExit. The first
    /// button auto-pauses the active session and then runs cbPushOK, since handlers added to a
    /// multicast delegate run in the order they were added. Nothing is attached to the second
    /// button here.
    /// </summary>
    public static void CreateDialogPrivacyBuyCrystalEnter(System.Action cbPushOK)
    {
        var systemText = Wizard.Data.SystemText;
        var dialog = UIManager.GetInstance().CreateDialogClose(false);
        dialog.SetSize(DialogBase.Size.S);
        dialog.SetButtonLayout(DialogBase.ButtonLayout.BlueBtn_CancelBtn);
        dialog.SetTitleLabel(systemText.Get("Common_0021"));
        dialog.SetButtonText(systemText.Get("Common_0004"));
        if (VideoHostingManager.instance.IsPublising())
        {
            dialog.SetText(systemText.Get("VideoHosting_0054"));
        }
        else if (VideoHostingManager.instance.IsRecording())
        {
            dialog.SetText(systemText.Get("VideoHosting_0052"));
        }

        dialog.onPushButton1 += VideoHostingUtil.AutoPauseVideoHosting;
        if (null != cbPushOK)
        {
            dialog.onPushButton1 += cbPushOK;
        }
    }

    /// <summary>
    /// Resume is attached to OnClose rather than to a button. AutoResumeVideoHosting only acts on a
    /// session that AutoPauseVideoHosting marked, so a session the player paused stays paused.
    /// </summary>
    public static void CreateDialogPrivacyBuyCrystalExit()
    {
        var systemText = Wizard.Data.SystemText;
        var dialog = UIManager.GetInstance().CreateDialogClose(false);
        dialog.SetSize(DialogBase.Size.S);
        dialog.SetButtonLayout(DialogBase.ButtonLayout.OkBtn);
        dialog.SetTitleLabel(systemText.Get("Common_0021"));
        dialog.SetButtonText(systemText.Get("Common_0004"));
        if (VideoHostingManager.instance.IsPublising())
        {
            dialog.SetText(systemText.Get("VideoHosting_0055"));
        }
        else if (VideoHostingManager.instance.IsRecording())
        {
            dialog.SetText(systemText.Get("VideoHosting_0053"));
        }

        dialog.OnClose += VideoHostingUtil.AutoResumeVideoHosting;
    }

    /// <summary>
    /// cbPushOK runs on close; this dialog pauses nothing by itself.
    /// </summary>
    public static void CreateDialogPrivacyAutoPauseRecordingTitle(System.Action cbPushOK)
    {
        var systemText = Wizard.Data.SystemText;
        var dialog = UIManager.GetInstance().CreateDialogClose(false);
        dialog.SetSize(DialogBase.Size.S);
        dialog.SetButtonLayout(DialogBase.ButtonLayout.OkBtn);
        dialog.SetTitleLabel(systemText.Get("Common_0021"));
        dialog.SetButtonText(systemText.Get("Common_0004"));
        dialog.SetText(systemText.Get("VideoHosting_0066"));

        dialog.OnClose += cbPushOK;
    }

    /// <summary>
    /// Publishing counterpart of the dialog above, differing only in its text key.
    /// </summary>
    public static void CreateDialogPrivacyAutoPausePublishingTitle(System.Action cbPushOK)
    {
        var systemText = Wizard.Data.SystemText;
        var dialog = UIManager.GetInstance().CreateDialogClose(false);
        dialog.SetSize(DialogBase.Size.S);
        dialog.SetButtonLayout(DialogBase.ButtonLayout.OkBtn);
        dialog.SetTitleLabel(systemText.Get("Common_0021"));
        dialog.SetButtonText(systemText.Get("Common_0004"));
        dialog.SetText(systemText.Get("VideoHosting_0065"));

        dialog.OnClose += cbPushOK;
    }

    public static bool IsAutoPauseRecording()
    {
        return GetOptionFlagFromPlayerPrefs(Option.AutoPauseRecording);
    }

    public static bool IsAutoPausePublishing()
    {
        return GetOptionFlagFromPlayerPrefs(Option.AutoPausePublishing);
    }

    /// <summary>
    /// Pauses at most one session, publishing first, and only if it is running and not already
    /// paused. The matching auto-pause bit is set only when this code made the pause. A pause made
    /// by the player is therefore never marked, and AutoResumeVideoHosting will not undo it.
    /// </summary>
    public static void AutoPauseVideoHosting()
    {
        if (VideoHostingManager.instance.IsPublising() && !VideoHostingManager.instance.IsPublishingPause())
        {
            VideoHostingManager.instance.PausePublishing();
            SetOptionFlagFromPlayerPrefs(Option.AutoPausePublishing, true);
        }
        else if (VideoHostingManager.instance.IsRecording() && !VideoHostingManager.instance.IsRecordingPause())
        {
            VideoHostingManager.instance.PauseRecording();
            SetOptionFlagFromPlayerPrefs(Option.AutoPauseRecording, true);
        }
    }

    /// <summary>
    /// Undoes only pauses marked by AutoPauseVideoHosting, checking the publishing bit first. The
    /// bit is cleared even when the session is no longer paused, so no mark lingers. Example:
    /// publishing was auto-paused and the player resumed it by hand. When this runs,
    /// IsPublishingPause is false, nothing is resumed, and the bit is reset to false.
    /// </summary>
    public static void AutoResumeVideoHosting()
    {
        if (IsAutoPausePublishing())
        {
            if (VideoHostingManager.instance.IsPublishingPause())
            {
                VideoHostingManager.instance.ResumePublishing();
            }
            SetOptionFlagFromPlayerPrefs(Option.AutoPausePublishing, false);
        }
        else if (IsAutoPauseRecording())
        {
            if (VideoHostingManager.instance.IsRecordingPause())
            {
                VideoHostingManager.instance.ResumeRecording();
            }
            SetOptionFlagFromPlayerPrefs(Option.AutoPauseRecording, false);
        }
    }

    /// <summary>
    /// While either mode is on, names are replaced by one fixed system text unless the
    /// EnemyNameDisplay option is set. Outside both modes, the name is returned as given.
    /// </summary>
    public static string GetUserNameHidden(string userName)
    {
        if (GetRecordModeEnable() || GetPublishModeEnable())
        {
            if (!GetOptionFlagFromPlayerPrefs(Option.EnemyNameDisplay))
            {
                userName = Wizard.Data.SystemText.Get("VideoHosting_0046");
            }
        }

        return userName;
    }

    /// <summary>
    /// IDs have no opt-out: in either mode they are always replaced by the same fixed text.
    /// </summary>
    public static string GetUserIDHidden(string userID)
    {
        if (GetRecordModeEnable() || GetPublishModeEnable())
        {
            userID = Wizard.Data.SystemText.Get("VideoHosting_0046");
        }

        return userID;
    }

    /// <summary>
    /// Recording events are passed to the HUD only when one exists, and do nothing on screens
    /// without one.
    /// </summary>
    public static void OnStartRecording()
    {
        var hud = UIManager.GetInstance().GetVideoHostingHUD();
        if (null != hud)
        {
            hud.OnStartRecording();
        }
    }

    /// <summary>
    /// Clearing the auto-pause bit at the end stops a mark left from a finished recording from
    /// triggering a later resume.
    /// </summary>
    public static void OnFinishRecording()
    {
        var hud = UIManager.GetInstance().GetVideoHostingHUD();
        if (null != hud)
        {
            hud.OnFinishRecording();
        }
        SetOptionFlagFromPlayerPrefs(Option.AutoPauseRecording, false);
    }

    public static void OnPauseRecording()
    {
        var hud = UIManager.GetInstance().GetVideoHostingHUD();
        if (null != hud)
        {
            hud.OnPauseRecording();
        }
    }

    public static void OnResumeRecording()
    {
        var hud = UIManager.GetInstance().GetVideoHostingHUD();
        if (null != hud)
        {
            hud.OnResumeRecording();
        }
    }

    public static void OnStartUploadRecording()
    {
    }

    public static void OnFinishUploadRecording(string strVideoId, string strUrl)
    {
    }

    public static void OnReadyForPublishing(NicoNicoPublisher publisher)
    {
    }

    /// <summary>
    /// Saves the current face camera and microphone choices as option bits, turns publish mode on
    /// and creates the HUD. The HUD's own start handling waits in _InitHUDForPublishing until the
    /// HUD reports it is initialized, so it runs on a later frame. The IsPublishing bit is set
    /// right away without waiting for that.
    /// </summary>
    public static void OnStartPublishing()
    {
        SetOptionFlagFromPlayerPrefs(Option.UsePublishingFaceCamera, VideoHostingManager.instance.GetPublishingFaceCameraEnable());
        SetOptionFlagFromPlayerPrefs(Option.UsePublishingMicrophone, VideoHostingManager.instance.GetPublishingMicrophoneEnable());

        SetPublishModeEnable(true);

        UIManager.GetInstance().CreateVideoHostingHUD(VideoHostingHUD.HUDMode.Publishing);

        instance.StartCoroutine(_InitHUDForPublishing());

        SetOptionFlagFromPlayerPrefs(Option.IsPublishing, true);
    }

    /// <summary>
    /// Ends the publish on the HUD side, clears the auto-pause mark and shows an end message whose
    /// text differs for a timeout. The IsPublishing bit is cleared last, after the dialog is built.
    /// </summary>
    public static void OnFinishPublishing(bool isTimeOut)
    {
        var hud = UIManager.GetInstance().GetVideoHostingHUD();
        if (null != hud)
        {
            hud.OnFinishPublishing();
        }

        SetOptionFlagFromPlayerPrefs(Option.AutoPausePublishing, false);

        var systemText = Wizard.Data.SystemText;
        var dialog = UIManager.GetInstance().CreateDialogClose(false);
        dialog.SetTitleLabel(systemText.Get("Common_0021"));

        if (isTimeOut)
        {
            dialog.SetText(systemText.Get("VideoHosting_0039"));
        }
        else
        {
            dialog.SetText(systemText.Get("VideoHosting_0040"));
        }

        dialog.SetButtonLayout(DialogBase.ButtonLayout.OkBtn);
        dialog.SetPanelDepth(VIDEOHOSTING_DIALOG_OVERLAY_DEPTH);

        SetOptionFlagFromPlayerPrefs(Option.IsPublishing, false);
    }

    public static void OnPausePublishing()
    {
        var hud = UIManager.GetInstance().GetVideoHostingHUD();
        if (null != hud)
        {
            hud.OnPausePublishing();
        }
    }

    public static void OnOpenedView()
    {
    }

    /// <summary>
    /// After the publishing view closes, the face camera and microphone choices made there are
    /// saved as option bits, and the adjust switch is refreshed to match.
    /// </summary>
    public static void OnClosedView()
    {
        SetOptionFlagFromPlayerPrefs(Option.UsePublishingFaceCamera, VideoHostingManager.instance.GetPublishingFaceCameraEnable());
        SetOptionFlagFromPlayerPrefs(Option.UsePublishingMicrophone, VideoHostingManager.instance.GetPublishingMicrophoneEnable());

        FaceCameraAdjustSwitch();
    }

    public static void OnOpenedChildView()
    {
    }

    /// <summary>
    /// Same as OnClosedView, but plays a cancel sound first.
    /// </summary>
    public static void OnClosedChildView()
    {
        GameMgr.GetIns().GetSoundMgrIns()
               .PlaySe(Se.TYPE.SYS_BTN_CANCEL);
        SetOptionFlagFromPlayerPrefs(Option.UsePublishingFaceCamera, VideoHostingManager.instance.GetPublishingFaceCameraEnable());
        SetOptionFlagFromPlayerPrefs(Option.UsePublishingMicrophone, VideoHostingManager.instance.GetPublishingMicrophoneEnable());

        FaceCameraAdjustSwitch();
    }

    /// <summary>
    /// A new camera session may make the adjust switch available, so its state is recomputed.
    /// </summary>
    public static void OnCameraStartedSession()
    {
        FaceCameraAdjustSwitch();
    }

    /// <summary>
    /// When the camera session stops, any running adjustment is ended before the switch is
    /// disabled.
    /// </summary>
    public static void OnCameraStoppedSession()
    {
        var hud = UIManager.GetInstance().GetVideoHostingHUD();
        if (null != hud)
        {
            hud.EndFaceCameraAdjust();
            hud.SetFaceCameraAdjustSwitchEnable(false);
        }
    }

    /// <summary>
    /// Error dialogs can stack, and each new one is placed 5 depth units above the last. Example:
    /// the first error at depth 5000 moves the index to 1, and the second at 5005 moves it to 2.
    /// Closing one drops it back to 1 through _OnErrorClose. Past 100 the index restarts at 0, so
    /// depths stay within 5000 to 5500.
    /// </summary>
    public static void OnError(string domain, int code, string description, string reason)
    {
        var systemText = Wizard.Data.SystemText;
        var dialog = UIManager.GetInstance().CreateDialogClose(false);
        dialog.SetSize(DialogBase.Size.L);
        dialog.SetTitleLabel(systemText.Get("VideoHosting_0061"));
        // The body has four lines: the description, the reason, the numeric code after ERRORCODE=,
        // and the domain in parentheses.
        dialog.SetText(description + "\n" + reason + "\nERRORCODE=" + code + "\n(" + domain + ")");
        dialog.SetButtonLayout(DialogBase.ButtonLayout.OkBtn);

        dialog.SetFadeButtonEnabled(false);
        dialog.CloseOnOff(false);
        dialog.SetPanelDepth(VIDEOHOSTING_DIALOG_OVERLAY_DEPTH + instance._errorDialogDepthIndex * 5);
        dialog.OnClose += VideoHostingUtil._OnErrorClose;
        ++instance._errorDialogDepthIndex;
        if (instance._errorDialogDepthIndex > 100)
        {
            instance._errorDialogDepthIndex = 0;
        }
    }

    /// <summary>
    /// Clamped at 0 because a close after the wrap to 0 in OnError would otherwise go to -1. The
    /// next dialog would then sit at 4995, below the overlay depth.
    /// </summary>
    private static void _OnErrorClose()
    {
        --instance._errorDialogDepthIndex;
        if (instance._errorDialogDepthIndex < 0)
        {
            instance._errorDialogDepthIndex = 0;
        }
    }

    /// <summary>
    /// Same overlay setup as OnError, but with a fixed message at the base depth, and it leaves the
    /// stacking index untouched.
    /// </summary>
    public static void OnErrorShowPublishView()
    {
        var systemText = Wizard.Data.SystemText;
        var dialog = UIManager.GetInstance().CreateDialogClose(false);
        dialog.SetSize(DialogBase.Size.M);
        dialog.SetTitleLabel(systemText.Get("VideoHosting_0061"));
        dialog.SetText(systemText.Get("VideoHosting_0062"));
        dialog.SetButtonLayout(DialogBase.ButtonLayout.OkBtn);

        dialog.SetFadeButtonEnabled(false);
        dialog.CloseOnOff(false);
        dialog.SetPanelDepth(VIDEOHOSTING_DIALOG_OVERLAY_DEPTH);
    }

    /// <summary>
    /// Pauses whatever is running and marks it as auto-paused, then turns off the face camera and
    /// microphone for both recording and publishing.
    /// </summary>
    public static void OnSoftwareReset()
    {
        VideoHostingUtil.AutoPauseVideoHosting();

        VideoHostingManager.instance.SetRecordingFaceCameraMicrophoneStatus(false, false);
        VideoHostingManager.instance.SetPublishingFaceCameraMicrophoneStatus(false, false);
    }

    /// <summary>
    /// The adjust control is offered only when the active mode has its own face camera on:
    /// recording mode checks the recording camera, and publish mode checks the publishing camera.
    /// InitFaceCameraAdjust runs before the switch is enabled. Without a HUD nothing happens.
    /// </summary>
    public static void FaceCameraAdjustSwitch()
    {
        var hud = UIManager.GetInstance().GetVideoHostingHUD();
        if (null == hud)
        {
            return;
        }

        if ((GetRecordModeEnable() && VideoHostingManager.instance.GetRecordingFaceCameraEnable()) ||
            (GetPublishModeEnable() && VideoHostingManager.instance.GetPublishingFaceCameraEnable()))
        {
            hud.InitFaceCameraAdjust();
            hud.SetFaceCameraAdjustSwitchEnable(true);
        }
        else
        {
            hud.SetFaceCameraAdjustSwitchEnable(false);
        }
    }

    /// <summary>
    /// Polls once per frame until the HUD created in OnStartPublishing reports it is initialized,
    /// then passes on the publish start and refreshes the face camera switch. It relies on that HUD
    /// existing when the coroutine starts, since vhHUD is used without a null check.
    /// </summary>
    static System.Collections.IEnumerator _InitHUDForPublishing()
    {
        var vhHUD = UIManager.GetInstance().GetVideoHostingHUD();
        while (!vhHUD.GetInitialized())
        {
            yield return null;
        }

        var uiHUD = UIManager.GetInstance().GetVideoHostingHUD();
        uiHUD.OnStartPublishing();

        VideoHostingUtil.FaceCameraAdjustSwitch();
    }
}
