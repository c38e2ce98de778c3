/*
 * Drives the video-hosting layer through VideoHostingImplBase after a full boot and checks
 * recording, broadcasting, face camera and microphone, settings and privacy dialogs, name masking,
 * error dialogs and the native sound bridge. The tests act on the SDK singleton directly,
 * confirming its views, passing broadcast time and raising errors, and read results back through
 * VideoHostingManager, the HUD, PlayerPrefs option flags and the dialogs the layer opens. The SDK
 * is reset in the constructor so its state does not carry between tests, and steps that need a
 * frame to settle pump EngineLoop.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;
using Wizard;
using Wizard.Dialog.Setting;
using Xunit;
using Opt = VideoHostingUtil.Option;
using Util = VideoHostingUtil;

public class VideoHostingTests : EngineTest
{
	/// <summary>
	/// Each accessor looks its object up on every use, so Hud can read as null once the HUD has
	/// been removed.
	/// </summary>
	static NicoNico Sdk { get { return NicoNico.SharedInstance; } }
	static VideoHostingManager Mgr { get { return VideoHostingManager.instance; } }
	static VideoHostingHUD Hud { get { return UIManager.GetInstance().GetVideoHostingHUD(); } }

	public VideoHostingTests()
	{
		// xUnit builds a new instance per test, so the shared SDK singleton is reset before each
		// one.
		NicoNico.Reset();
	}

	/// <summary>Boots the game and gives the implementation that VideoHostingInitializer brought in.</summary>
	static VideoHostingImplBase Boot(Action<GameMgr> scene = null)
	{
		// The user name is set after boot; upload and broadcast titles begin with it.
		StartTests.Boot(scene);
		PlayerStaticData.UserName = "Bob";
		// The initializer attaches the chosen implementation to the object with this name; the
		// unsupported-device test expects the null implementation there.
		return GameObject.Find("NicoNico").GetComponent<VideoHostingImplBase>();
	}

	static bool Shown(string mark) { return Hud.transform.FindChild(mark).gameObject.activeSelf; }
	static bool Pushable(string button) { return Hud.transform.FindChild("ControlButtons/" + button).GetComponent<UIButton>().isEnabled; }
	/// <summary>
	/// Finds a dialog by its clone name, so a renamed dialog drops out of this lookup.
	/// </summary>
	static DialogBase Dialog() { return GameObject.Find("DialogBase(Clone)").GetComponent<DialogBase>(); }
	static string Text(DialogBase dialog, string label = "Text") { return dialog.transform.FindChild("Frame/" + label).GetComponent<UILabel>().text; }
	static int Depth(Component c) { return c.GetComponent<UIPanel>().depth; }
	static void Ok(DialogBase dialog) { DialogTests.Press(dialog, "Frame/Button1"); }
	static bool Flag(Opt option) { return Util.GetOptionFlagFromPlayerPrefs(option); }

	/// <summary>
	/// Starts a broadcast, confirms the SDK's publish view, then runs a frame so the publishing
	/// state is in place before the next assertion.
	/// </summary>
	static void Broadcast(VideoHostingImplBase impl)
	{
		impl.StartPublishing();
		Sdk.ConfirmView();
		EngineLoop.Frame();
	}

	[Fact]
	public void RecordingIsFollowedByTheHUDAndUploadsWithTitleAndTags()
	{
		VideoHostingImplBase impl = Boot();
		Util.SetRecordModeEnable(true);
		Util.CheckAndCreateHUD(Util.HUDScene.Home);

		impl.StartRecording();
		// The HUD's Rec and Pause marks follow each recording state change at once.
		Assert.True(Mgr.IsRecording() && Shown("Rec") && !Shown("Pause"));
		impl.PauseRecording();
		Assert.True(Mgr.IsRecordingPause() && Shown("Pause"));
		impl.ResumeRecording();
		Assert.False(Mgr.IsRecordingPause() || Shown("Pause"));
		// An automatic pause shows the same Pause mark but also sets the auto-pause flag, which
		// stopping the recording clears.
		Util.AutoPauseVideoHosting();
		Assert.True(Shown("Pause") && Util.IsAutoPauseRecording());
		impl.StopRecording();
		Assert.False(Mgr.IsRecording() || Shown("Rec") || Shown("Pause") || Util.IsAutoPauseRecording());

		impl.UploadRecording();
		NicoNico.View view = Sdk.CurrentView;
		Assert.Equal(NicoNico.ViewKind.Upload, view.Kind);
		// The title carries the date and time, so only its shape is checked.
		Assert.Matches(@"^Bob's play \d\d/\d\d \d\d:\d\d$", view.Title);
		Assert.Equal("A recording of a card battle.", view.Description);
		Assert.Equal(new[] { "Play Video", "Live Play" }, view.EditableTags);
		Assert.Equal(new[] { "Game", "Card Game" }, view.Tags);
	}

	[Fact]
	public void BroadcastRunsFromThePublishViewToItsEnd()
	{
		VideoHostingImplBase impl = Boot();
		impl.StartPublishing();
		Assert.Equal(("Bob's live play", "A live card battle."), (Sdk.CurrentView.Title, Sdk.CurrentView.Description));
		Assert.Equal(new[] { "Game", "Card Game", "Live Play" }, Sdk.CurrentView.Tags);
		Sdk.ConfirmView();
		EngineLoop.Frame();
		// Publishing shows in the manager, the util mode and the PlayerPrefs flag only after the
		// view is confirmed and a frame has run.
		Assert.True(Mgr.IsPublising() && Util.GetPublishModeEnable() && Flag(Opt.IsPublishing));
		Assert.Equal(VideoHostingHUD.HUDMode.Publishing, Hud.Mode);
		Assert.True(Shown("Live"));

		impl.PausePublishing();
		Assert.True(Mgr.IsPublishingPause() && Shown("Pause"));
		impl.ResumePublishing();
		Assert.False(Mgr.IsPublishingPause() || Shown("Pause"));

		impl.WatchRecording();
		Assert.Equal((NicoNico.ViewKind.Portal, "Bob's live play"), (Sdk.CurrentView.Kind, Sdk.CurrentView.Title));
		impl.ShowPublishingMenu();
		Assert.Equal(NicoNico.ViewKind.PublishMenu, Sdk.CurrentView.Kind);
		impl.SetPublishingReceiveCommentEnable(false);
		Assert.False(Sdk.Publisher.IsCommentVisible);

		// Stopping by hand after 60 seconds ends with a plain notice at depth 5000.
		Sdk.Publisher.PassTime(60f);
		impl.StopPublishing();
		Assert.False(Mgr.IsPublising() || Shown("Live") || Flag(Opt.IsPublishing));
		Assert.Equal(("The broadcast ended.", 5000), (Text(Dialog()), Depth(Dialog())));
		Ok(Dialog());

		Broadcast(impl);
		// Running the full BROADCAST_TIME ends the broadcast without a stop call and shows the
		// time-out notice.
		Sdk.Publisher.PassTime(NicoNicoPublisher.BROADCAST_TIME);
		Assert.False(Mgr.IsPublising());
		Assert.Equal("The broadcast ended: its time ran out.", Text(Dialog()));
		Ok(Dialog());

		// When the SDK refuses the publish view, no view is open and an error notice appears at
		// the same depth.
		Sdk.RefusesPublishView = true;
		impl.StartPublishing();
		Assert.Null(Sdk.CurrentView);
		Assert.Equal(("The broadcast screen could not be opened.", 5000), (Text(Dialog()), Depth(Dialog())));
	}

	[Fact]
	public void FaceCameraMicrophoneGainsAndPreviewWindow()
	{
		VideoHostingImplBase impl = Boot();
		NicoNicoCamera camera = Sdk.Camera;
		int started = 0, stopped = 0;
		Sdk.CameraStartedSession += () => started++;
		Sdk.CameraStoppedSession += () => stopped++;
		Util.SetRecordModeEnable(true);
		Util.CheckAndCreateHUD(Util.HUDScene.Home);

		// Each status change stops the running camera session and starts a new one, so counts go
		// 1/0, 2/1, 3/2; turning both off stops it without a new start, ending at 3/3. Microphone
		// mute and audio-only mode track the two flags.
		impl.SetRecordingFaceCameraMicrophoneStatus(true, false);
		Assert.Equal((true, true, false, 1, 0), (camera.IsRunning, camera.IsMicrophoneMuted, camera.IsAudioOnly, started, stopped));
		Assert.True(impl.GetRecordingFaceCameraEnable() && !impl.GetRecordingMicrophoneEnable());
		// The FaceCamera button is usable and its frame shown only while the camera flag is on.
		Assert.True(Pushable("FaceCamera") && Shown("FaceCameraFrame"));
		impl.SetRecordingFaceCameraMicrophoneStatus(true, true);
		Assert.Equal((true, false, false, 2, 1), (camera.IsRunning, camera.IsMicrophoneMuted, camera.IsAudioOnly, started, stopped));
		impl.SetRecordingFaceCameraMicrophoneStatus(false, true);
		Assert.Equal((true, false, true, 3, 2), (camera.IsRunning, camera.IsMicrophoneMuted, camera.IsAudioOnly, started, stopped));
		Assert.True(!impl.GetRecordingFaceCameraEnable() && impl.GetRecordingMicrophoneEnable() && !Pushable("FaceCamera"));
		impl.SetRecordingFaceCameraMicrophoneStatus(false, false);
		Assert.Equal((false, 3, 3), (camera.IsRunning, started, stopped));
		Assert.False(Shown("FaceCameraFrame"));

		// Gain is clamped to the range 0 to 1.
		impl.SetRecordingMicrophoneGain(1.5f);
		Assert.Equal(1f, impl.GetRecordingMicrophoneGain());
		impl.SetRecordingMicrophoneGain(-0.2f);
		Assert.Equal(0f, impl.GetRecordingMicrophoneGain());

		// In both checked pairs the window Y and the preview Y add up to 1080: 960 with 120, then
		// 100 with 980.
		Assert.Equal((40, 960, 120f, 72, 72), (impl.GetFaceCameraWindowX(), impl.GetFaceCameraWindowY(), camera.PreviewPositionY, impl.GetFaceCameraWindowWidth(), impl.GetFaceCameraWindowHeight()));
		impl.SetFaceCameraWindowY(100);
		Assert.Equal((980f, 100), (camera.PreviewPositionY, impl.GetFaceCameraWindowY()));

		Broadcast(impl);
		// Each camera and microphone pair maps to one publisher camera mode, and the getters echo
		// the flags.
		var modes = new[] { (true, true, NicoNicoPublisher.CameraMode.Both), (true, false, NicoNicoPublisher.CameraMode.CameraOnly),
			(false, true, NicoNicoPublisher.CameraMode.MicrophoneOnly), (false, false, NicoNicoPublisher.CameraMode.None) };
		foreach (var (cam, mic, mode) in modes)
		{
			impl.SetPublishingFaceCameraMicrophoneStatus(cam, mic);
			Assert.Equal((mode, cam, mic), (Sdk.Publisher.PublishCameraMode, impl.GetPublishingFaceCameraEnable(), impl.GetPublishingMicrophoneEnable()));
		}
		// The publishing gain is clamped the same way as the recording gain.
		impl.SetPublishingMicrophoneGain(2f);
		Assert.Equal(1f, impl.GetPublishingMicrophoneGain());
	}

	[Fact]
	public void SettingsEntryAsksConsentFirstAndNotWhileRecording()
	{
		VideoHostingImplBase impl = Boot();
		// Without prior consent the first call shows a dialog titled "Video Service"; Button2
		// closes it and leaves the agreement flag false.
		Util.CreateVideoHostingSetting();
		Assert.Equal("Video Service", Text(Dialog(), "Title"));
		DialogTests.Press(Dialog(), "Frame/Button2");
		Assert.False(Flag(Opt.NicoNicoNotificationAgreement));

		Util.CreateVideoHostingSetting();
		DialogBase consent = Dialog();
		NguiObjs objs = consent.GetComponentInChildren<NguiObjs>();
		Assert.Equal(("Recordings and broadcasts go through the video service.", "I agree to the terms"), (objs.labels[0].text, objs.labels[3].text));
		// Pressing OK before ticking the consent toggle leaves the dialog open.
		Ok(consent);
		Assert.True(consent != null);
		UICamera.Click(objs.toggles[0].gameObject);
		Assert.Equal("se_sys/sys_btn_decide", GameMgr.GetIns().GetComponent<CriAtomSource>().Played[^1]);
		Ok(consent);
		// Unity's equality makes a destroyed dialog compare equal to null, so this shows the
		// second OK closed it and stored consent.
		Assert.True(consent == null && Flag(Opt.NicoNicoNotificationAgreement));
		DialogBase tip = Dialog();
		Assert.NotNull(tip.transform.FindChild("Frame/ObjRoot/VideoSharing(Clone)"));
		Ok(tip);

		// The settings dialog appears only after time passes, so the loop runs one second first.
		EngineLoop.Run(1f);
		DialogBase settings = Dialog();
		Assert.Equal("Video Settings", Text(settings, "Title"));
		Assert.Equal(SettingBase.Type.VIDEOHOSTING_SETTING_PUBLISH, settings.GetComponentInChildren<SettingBase>().m_Type);
		Ok(settings);

		impl.StartRecording();
		// Opening the settings while recording shows a refusal instead.
		Util.CreateVideoHostingSetting();
		Assert.Equal("This cannot be done while recording or broadcasting.", Text(Dialog()));
	}

	[Fact]
	public void HUDPerSceneAndPrivacyDialogsPauseAndResume()
	{
		VideoHostingImplBase impl = Boot();
		Util.SetRecordModeEnable(true);
		Util.CheckAndCreateHUD(Util.HUDScene.Battle);
		// In battle the control buttons use the battle layer depth with Play and Setting enabled;
		// the title scene disables both and drops to the default layer; in publish mode only Play
		// is disabled.
		Assert.Equal((VideoHostingHUD.HUDMode.Recording, true, true, VideoHostingHUD.CONTROLBUTTON_LAYER_BATTLE),
			(Hud.Mode, Pushable("Play"), Pushable("Setting"), Depth(Hud.transform.FindChild("ControlButtons"))));
		Util.SetHUDScene(Util.HUDScene.Title);
		Assert.Equal((false, false, VideoHostingHUD.CONTROLBUTTON_LAYER_DEFAULT), (Pushable("Play"), Pushable("Setting"), Depth(Hud.transform.FindChild("ControlButtons"))));
		Util.SetRecordModeEnable(false);
		Util.SetPublishModeEnable(true);
		Util.CheckAndCreateHUD(Util.HUDScene.Battle);
		Assert.Equal((VideoHostingHUD.HUDMode.Publishing, false, true), (Hud.Mode, Pushable("Play"), Pushable("Setting")));
		Util.SetPublishModeEnable(false);
		// With both modes off, asking for the Home HUD removes it.
		Util.CheckAndCreateHUD(Util.HUDScene.Home);
		Assert.True(Hud == null);

		impl.StartRecording();
		bool entered = false;
		// The callback runs once the shop notice is confirmed and recording is then paused
		// automatically; the exit notice resumes only an automatic pause, so a pause made by hand
		// survives it.
		Util.CreateDialogPrivacyBuyCrystalEnter(() => entered = true);
		Assert.Equal("Recording pauses while the shop is open.", Text(Dialog()));
		Ok(Dialog());
		Assert.True(entered && Mgr.IsRecordingPause() && Util.IsAutoPauseRecording());
		Util.CreateDialogPrivacyBuyCrystalExit();
		Ok(Dialog());
		Assert.False(Mgr.IsRecordingPause() || Util.IsAutoPauseRecording());
		impl.PauseRecording();
		Util.CreateDialogPrivacyBuyCrystalExit();
		Ok(Dialog());
		Assert.True(Mgr.IsRecordingPause());

		int runs = 0;
		// Without a broadcast the action runs at once; during one, a notice is shown and the
		// action waits for its OK.
		Util.CheckPublishingAndExecAction(() => runs++);
		Assert.Equal(1, runs);
		Broadcast(impl);
		Util.CheckPublishingAndExecAction(() => runs++);
		Assert.Equal((1, "Pause the broadcast before leaving the game."), (runs, Text(Dialog())));
		Ok(Dialog());
		Assert.Equal(2, runs);

		impl.PausePublishing();
		// With the broadcast paused, the help web view opens in a dialog and the action runs after
		// OK.
		Util.CheckPublishingAndExecWebView(UIManager.WebViewType.HELP, () => runs++);
		Assert.NotNull(Dialog().GetComponentInChildren<WebViewScreen>());
		Ok(Dialog());
		Assert.Equal(3, runs);
	}

	[Fact]
	public void NamesAndIDsHiddenAndErrorDialogsStack()
	{
		Boot();
		// Names and IDs pass through unchanged until publish mode masks the ID; turning off
		// EnemyNameDisplay masks the name as well.
		Assert.Equal(("Alice", "123"), (Util.GetUserNameHidden("Alice"), Util.GetUserIDHidden("123")));
		Util.SetPublishModeEnable(true);
		Assert.Equal(("Alice", "*****"), (Util.GetUserNameHidden("Alice"), Util.GetUserIDHidden("123")));
		Util.SetOptionFlagFromPlayerPrefs(Opt.EnemyNameDisplay, false);
		Assert.Equal("*****", Util.GetUserNameHidden("Alice"));

		Sdk.RaiseError("live", 7, "Failed", "No network");
		DialogBase first = Dialog();
		// Renaming the first dialog keeps Dialog() from finding it, so later lookups get the newer
		// error dialogs.
		first.name = "first";
		// Error text is title, message, ERRORCODE and the domain in parentheses, one per line.
		Assert.Equal(("Failed\nNo network\nERRORCODE=7\n(live)", 5000), (Text(first), Depth(first)));
		Sdk.RaiseError("live", 8, "Failed", "Busy");
		// While the first error dialog is open, each further one sits 5 deeper at 5005; once the
		// first is closed a new one is back at 5000.
		Assert.Equal(5005, Depth(Dialog()));
		Ok(Dialog());
		Sdk.RaiseError("live", 9, "Failed", "Busy");
		Assert.Equal(5005, Depth(Dialog()));
		Ok(Dialog());
		Ok(first);
		Sdk.RaiseError("live", 9, "Failed", "Busy");
		Assert.Equal(5000, Depth(Dialog()));
	}

	[Fact]
	public void BroadcastFeedsTheGameSoundThroughTheNativeBridge()
	{
		// The callback sets the output sampling rate before the GameMgr boots, so the bridge
		// reports 44100.
		VideoHostingImplBase impl = Boot(mgr => mgr.GetComponent<CriWareInitializer>().atomConfig.outputSamplingRate = 44100);
		IntPtr lib = NativeLibrary.Load(CriAtomBridgeNiconico.pluginName, typeof(CriAtomBridgeNiconico).Assembly, null);
		// Reads an exported integer from the bridge plugin by name, giving direct access to its
		// sampling rate and recording flag.
		Func<string, int> read = name => Marshal.ReadInt32(NativeLibrary.GetExport(lib, "criAtomBridge_" + name + "_NICONICO"));
		Assert.True(CriWareInitializer.IsInitialized());
		Assert.Equal((44100, 0), (read("samplingRate"), read("isRecording")));

		Broadcast(impl);
		// The recording flag is 1 only while a broadcast runs unpaused.
		Assert.Equal(1, read("isRecording"));
		impl.PausePublishing();
		Assert.Equal(0, read("isRecording"));
		impl.ResumePublishing();
		Assert.Equal(1, read("isRecording"));
		impl.StopPublishing();
		Assert.Equal(0, read("isRecording"));
	}

	[Fact]
	public void UnsupportedDeviceUsesTheNullImplementation()
	{
		// The SDK reports itself disabled during boot, so the initializer picks the null
		// implementation; turning it back on afterwards shows that the null implementation itself
		// leaves the SDK idle.
		Sdk.IsEnabled = false;
		VideoHostingImplBase impl = Boot();
		Assert.IsType<VideoHostingImplNull>(impl);
		Sdk.IsEnabled = true;

		impl.StartRecording();
		impl.StartPublishing();
		impl.SetRecordingFaceCameraMicrophoneStatus(true, true);
		Assert.False(Sdk.IsRecording || Sdk.CurrentView != null || Sdk.Camera.IsRunning);
		Assert.False(Mgr.IsRecording() || Mgr.IsPublising() || Mgr.GetRecordingFaceCameraEnable() || impl.IsVideoHostingSupported());
		// The null implementation reports no support and a zero window width.
		Assert.Equal(0, impl.GetFaceCameraWindowWidth());
	}
}
