/*
 * Connects the NicoNico SDK singleton to the VideoHostingImplBase interface. The override methods
 * forward recording, upload, watch, publishing and face-camera requests to
 * NicoNico.SharedInstance, its Publisher or its Camera. The SDK's events are subscribed in Start
 * and routed to the On... handlers, which update the inherited status flags and pass the event on
 * to VideoHostingUtil. The face-camera recording mode is tracked locally in _recCameraMode.
 * Changing between two non-Off modes while the camera runs stops the session, and
 * OnCameraStoppedSession then starts it again through _isReqRecCameraStart. Remaining broadcast
 * time is cached from SDK events so the finish handler can tell a timeout from a manual stop.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class VideoHostingImplNicoNico : VideoHostingImplBase
{
	// private
    private enum RecCameraMode { Off, CameraOnly, MicrophoneOnly, CameraAndMicrophone };
    /// <summary>
    /// Last mode requested through SetRecordingFaceCameraMicrophoneStatus, not read back from the
    /// camera; GetRecordingFaceCameraEnable and GetRecordingMicrophoneEnable answer from it. It
    /// starts at Off, so a first request for Off changes nothing.
    /// </summary>
    private RecCameraMode _recCameraMode = RecCameraMode.Off;
	/// <summary>
	/// Set when a mode change needs the running camera session stopped first;
	/// OnCameraStoppedSession clears it and starts the session with the new mode once the stop is
	/// reported.
	/// </summary>
	private bool _isReqRecCameraStart = false;
	/// <summary>
	/// A single 0.05 s wait object shared by every iteration of the InitializeFaceCamera polling
	/// loop.
	/// </summary>
	private readonly WaitForSeconds _waitObj = new WaitForSeconds(0.05f);
	/// <summary>
	/// Remaining broadcast time last reported by the SDK: seeded in OnReadyForPublishing, refreshed
	/// by OnUpdatePublishingTime, read and reset to 0 by OnFinishPublishing.
	/// </summary>
	private float _lastRemainingTime = 0f;

	// ----------------------
	// virtual実装
	// ----------------------
    protected override void Start()
	{
		base.Start();
		
		 // 初期化
		 _isReadyForRecording = false;
		_isRecording = false;
		_isRecordingPaused = false;
		_isRecordingFinished = false;
		_isRecordingUploading = false;
		_isReadyForPublishing = false;
		_isPublishing = false;
		_isPublishingPaused = false;
		
		//------------------
		// Every handler added here must be removed in OnDestroy. The event keeps a reference to
		// this object and would keep calling it after destruction.
		NicoNico.SharedInstance.FailedError += new NicoNico.FailedErrorDelegate(OnError);

		// 録画
		NicoNico.SharedInstance.StartedRecording += new NicoNico.StartedRecordingDelegate(OnStartRecording);

		NicoNico.SharedInstance.StoppedRecording += new NicoNico.StoppedRecordingDelegate(OnFinishRecording);

		NicoNico.SharedInstance.PausedRecording += new NicoNico.PausedRecordingDelegate(OnPauseRecording);

		NicoNico.SharedInstance.ResumedRecording += new NicoNico.ResumedRecordingDelegate(OnResumeRecording);

		// アップロード
		NicoNico.SharedInstance.StartedUploading += new NicoNico.StartedUploadingDelegate(OnStartUploadRecording);

		NicoNico.SharedInstance.FinishedUploading += new NicoNico.FinishedUploadingDelegate(OnFinishUploadRecording);

		// 生放送
		NicoNico.SharedInstance.ReadyForPublishing += new NicoNico.ReadyForPublishingDelegate(OnReadyForPublishing);

		NicoNico.SharedInstance.StartedPublishing += new NicoNico.StartedPublishingDelegate(OnStartPublishing);

		NicoNico.SharedInstance.StoppedPublishing += new NicoNico.StoppedPublishingDelegate(OnFinishPublishing);

		NicoNico.SharedInstance.PausedPublishing += new NicoNico.PausedPublishingDelegate(OnPausePublishing);

		NicoNico.SharedInstance.UpdatePublishTimes += new NicoNico.UpdatePublishTimesDelegate(OnUpdatePublishingTime);
		
		// View
		NicoNico.SharedInstance.OpenedView += new NicoNico.OpenedViewDelegate(OnOpenedView);
		
		NicoNico.SharedInstance.ClosedView += new NicoNico.ClosedViewDelegate(OnClosedView);

		NicoNico.SharedInstance.OpenedChildView += new NicoNico.OpenedChildViewDelegate(OnOpenedChildView);
		
		NicoNico.SharedInstance.ClosedChildView += new NicoNico.ClosedChildViewDelegate(OnClosedChildView);

		// カメラ
		NicoNico.SharedInstance.CameraStartedSession += new NicoNico.CameraStartedSessionDelegate(OnCameraStartedSession);
		
		NicoNico.SharedInstance.CameraStoppedSession += new NicoNico.CameraStoppedSessionDelegate(OnCameraStoppedSession);

		// Preview placement waits in a coroutine for the SDK camera, so it runs after Start
		// returns and after _isInitialized has already been set below.
		StartCoroutine(InitializeFaceCamera());
		
		_isInitialized = true;
	}

    protected override void OnDestroy() 
	{
		// Each -= builds a new delegate over the same target and method; delegate equality
		// compares exactly those, so it removes the handler added in Start.
		NicoNico.SharedInstance.FailedError -= new NicoNico.FailedErrorDelegate(OnError);

		// 録画
		NicoNico.SharedInstance.StartedRecording -= new NicoNico.StartedRecordingDelegate(OnStartRecording);
		NicoNico.SharedInstance.StoppedRecording -= new NicoNico.StoppedRecordingDelegate(OnFinishRecording);
		NicoNico.SharedInstance.PausedRecording -= new NicoNico.PausedRecordingDelegate(OnPauseRecording);
		NicoNico.SharedInstance.ResumedRecording -= new NicoNico.ResumedRecordingDelegate(OnResumeRecording);

		// アップロード
		NicoNico.SharedInstance.StartedUploading -= new NicoNico.StartedUploadingDelegate(OnStartUploadRecording);
		NicoNico.SharedInstance.FinishedUploading -= new NicoNico.FinishedUploadingDelegate(OnFinishUploadRecording);

		// 生放送
		NicoNico.SharedInstance.ReadyForPublishing -= new NicoNico.ReadyForPublishingDelegate(OnReadyForPublishing);
		NicoNico.SharedInstance.StartedPublishing -= new NicoNico.StartedPublishingDelegate(OnStartPublishing);
		NicoNico.SharedInstance.StoppedPublishing -= new NicoNico.StoppedPublishingDelegate(OnFinishPublishing);
		NicoNico.SharedInstance.PausedPublishing -= new NicoNico.PausedPublishingDelegate(OnPausePublishing);
		NicoNico.SharedInstance.UpdatePublishTimes -= new NicoNico.UpdatePublishTimesDelegate(OnUpdatePublishingTime);
		
		// View
		NicoNico.SharedInstance.OpenedView -= new NicoNico.OpenedViewDelegate(OnOpenedView);
		NicoNico.SharedInstance.ClosedView -= new NicoNico.ClosedViewDelegate(OnClosedView);
		NicoNico.SharedInstance.OpenedChildView -= new NicoNico.OpenedChildViewDelegate(OnOpenedChildView);
		NicoNico.SharedInstance.ClosedChildView -= new NicoNico.ClosedChildViewDelegate(OnClosedChildView);
		
		// カメラ
        NicoNico.SharedInstance.CameraStartedSession -= new NicoNico.CameraStartedSessionDelegate(OnCameraStartedSession);
        NicoNico.SharedInstance.CameraStoppedSession -= new NicoNico.CameraStoppedSessionDelegate(OnCameraStoppedSession);
		
		// Base cleanup runs only after every SDK handler is detached.
		base.OnDestroy();
    }

    protected override void Update() 
	{
		base.Update();
    }

    private IEnumerator InitializeFaceCamera()
    {
        // Polls every 0.05 s until the SDK exposes a camera; if none ever appears, the loop keeps
        // yielding until the object is destroyed and stops its coroutines.
        while (NicoNico.SharedInstance.Camera == null)
        {
			yield return _waitObj;
        }

        // Defaultだとメニューやアバターが被るので位置をずらす
        SetFaceCameraWindowX(VideoHostingUtil.GetFaceCameraWindowXDefault());
        SetFaceCameraWindowY(VideoHostingUtil.GetFaceCameraWindowYDefault());

        SetFaceCameraWindowWidth(VideoHostingUtil.FACECAMERAWINDOW_WIDTH_DEFAULT);
        SetFaceCameraWindowHeight(VideoHostingUtil.FACECAMERAWINDOW_HEIGHT_DEFAULT);

		VideoHostingDebugger.Log("InitializeFaceCamera end.");
    }

    // ----------------------
    // virtual実装 (Common)
    // ----------------------
    public override bool IsVideoHostingSupported()
	{
		// Support is taken directly from the SDK's IsEnabled flag.
		return NicoNico.SharedInstance.IsEnabled;
	}

    // ----------------------
    // virtual実装 (Record)
    // ----------------------
    public override void StartRecording()
	{
		// Only forwards the request; _isRecording changes later, when the SDK raises
		// StartedRecording and OnStartRecording runs.
		NicoNico.SharedInstance.StartRecording();
	}
	
    public override void StopRecording()
	{
		NicoNico.SharedInstance.StopRecording();
	}
	
    public override void PauseRecording()
	{
		NicoNico.SharedInstance.PauseRecording();
		// The paused flag is set as soon as the request is made, without waiting for
		// PausedRecording; OnPauseRecording leaves it alone.
		_isRecordingPaused = true;
	}
	
    public override void ResumeRecording()
	{
		NicoNico.SharedInstance.ResumeRecording();
		_isRecordingPaused = false;
	}

    public override bool IsRecording()
	{
		// Reads the SDK's live state rather than the _isRecording field kept by the callbacks.
		return NicoNico.SharedInstance.IsRecording;
	}
	
    public override bool IsRecordingPause()
	{
		// Answers from the local flag, which PauseRecording and ResumeRecording set and
		// OnStartRecording clears.
		return _isRecordingPaused;
	}

    public override void UploadRecording()
	{
		string strTitle = VideoHostingUtil.GetRecordingTitle();
		string strDesc = VideoHostingUtil.GetRecordingDesc();
		
		List<string> tagsEditable = VideoHostingUtil.GetRecordingTagEditable();
		List<string> tagsUnEditable = VideoHostingUtil.GetRecordingTagUnEditable();

		// Opens the SDK upload view in the Game category with the utility-provided title,
		// description, editable and fixed tags; progress comes back through StartedUploading and
		// FinishedUploading.
		NicoNico.SharedInstance.ShowUploadView(
 			NicoNico.VideoCategory.Game, strTitle, strDesc, tagsEditable, tagsUnEditable);
	}

    // ----------------------
    // virtual実装 (Watch)
    // ----------------------
    public override void WatchRecording()
	{
		string strTitle = VideoHostingUtil.GetPublishingTitle();
		string strDesc = VideoHostingUtil.GetPublishingDesc();
		List<string> strTag = VideoHostingUtil.GetPublishingTagUnEditable();

		// Opens the portal view with the publishing title, description and fixed tags; the first
		// argument is passed as null.
		NicoNico.SharedInstance.ShowPortalView(null, strTitle, strDesc, strTag);
	}

    // ----------------------
    // virtual実装 (Publish)
    // ----------------------
    public override void StartPublishing()
	{
		string strTitle = VideoHostingUtil.GetPublishingTitle();
		string strDesc = VideoHostingUtil.GetPublishingDesc();
		List<string> strTag = VideoHostingUtil.GetPublishingTagUnEditable();
		
		bool result = NicoNico.SharedInstance.ShowPublishView(strTitle, strDesc, strTag);
		// A false result from ShowPublishView goes to the utility's error handler. Publishing
		// itself starts later, in OnReadyForPublishing.
		if (!result)
		{
			VideoHostingUtil.OnErrorShowPublishView();
		}
	}
	
    public override void StopPublishing()
	{
		// Precondition for stop, pause and resume: Publisher must already exist, because it is
		// dereferenced without a check; OnReadyForPublishing is where one is first delivered.
		NicoNico.SharedInstance.Publisher.StopPublishing();
	}
	
    public override void PausePublishing()
	{
		NicoNico.SharedInstance.Publisher.PausePublishing();
		_isPublishingPaused = true;
	}
	
    public override void ResumePublishing()
	{                         
		// Resuming is done by calling the publisher's StartPublishing again.
		NicoNico.SharedInstance.Publisher.StartPublishing();
		_isPublishingPaused = false;
	}

    public override bool IsPublising()
	{
		// A null Publisher, meaning nothing has been set up yet, reads as not publishing;
		// IsPublishingPause below treats it the same way.
		return NicoNico.SharedInstance.Publisher != null ? NicoNico.SharedInstance.Publisher.IsPublishing : false;
	}
	
    public override bool IsPublishingPause()
	{
		return NicoNico.SharedInstance.Publisher != null ? NicoNico.SharedInstance.Publisher.IsPaused : false;
	}
	
    public override void SetPublishingReceiveCommentEnable(bool isEnable)
	{
		// Also needs a non-null Publisher.
		NicoNico.SharedInstance.Publisher.IsCommentVisible = isEnable;
	}

    public override void ShowPublishingMenu()
    {
        NicoNico.SharedInstance.ShowPublishMenu();
    }

    // ----------------------
    // virtual実装 (Face Camera)
    // ----------------------
    public override void SetRecordingFaceCameraMicrophoneStatus(bool isEnableCamera, bool isEnableMicrophone)
	{
        // Without a camera the request is dropped and _recCameraMode stays unchanged, so the same
        // request made later still takes effect.
        if (NicoNico.SharedInstance.Camera == null)
        {
            return;
        }

        // check camera mode
        RecCameraMode nextRecMode = RecCameraMode.Off;
        // The two flags map to four modes; for example, camera true and microphone false gives
        // CameraOnly, and both false gives Off.
        if (isEnableCamera && isEnableMicrophone) {
            nextRecMode = RecCameraMode.CameraAndMicrophone;
        }
        else if (isEnableCamera) {
            nextRecMode = RecCameraMode.CameraOnly;
        }
        else if (isEnableMicrophone) {
            nextRecMode = RecCameraMode.MicrophoneOnly;
        }
        else {
            nextRecMode = RecCameraMode.Off;
        }

        // 同じ状態ならなにもしない
        if (nextRecMode == _recCameraMode) {
            return;
        }
        // The mode is stored before the session is touched because StartRecordingFaceCameraSession
        // and the delayed restart both read this field.
        _recCameraMode = nextRecMode;

        // start camera session
        if (_recCameraMode == RecCameraMode.Off)
        {
            // stop session
            if (NicoNico.SharedInstance.Camera.IsRunning) {
                // For Off, the session is stopped only if it is running; an idle camera needs
                // nothing.
                NicoNico.SharedInstance.Camera.StopSession();
            }
        }
        else {
            if (!NicoNico.SharedInstance.Camera.IsRunning) {
                // An idle camera is started directly in the new mode.
                StartRecordingFaceCameraSession(_recCameraMode);
            }
            else {
                // A running camera, for example CameraOnly switching to CameraAndMicrophone, is
                // stopped first, and OnCameraStoppedSession restarts it with the new mode.
                _isReqRecCameraStart = true;
                NicoNico.SharedInstance.Camera.StopSession();
            }
        }
	}

    public override bool GetRecordingFaceCameraEnable()
	{
        // True for either mode that includes video.
        return (_recCameraMode == RecCameraMode.CameraAndMicrophone || RecCameraMode.CameraOnly == _recCameraMode);
	}

    public override bool GetRecordingMicrophoneEnable()
    {
        // True for either mode that includes audio.
        return (_recCameraMode == RecCameraMode.CameraAndMicrophone || RecCameraMode.MicrophoneOnly == _recCameraMode);
    }
	
    public override void SetRecordingMicrophoneGain(float gain)
	{
		// Clamped to 0..1, so 1.5 becomes 1 and -0.2 becomes 0; without a camera the value is
		// discarded.
		gain = Mathf.Clamp(gain, 0f, 1f);
        if (NicoNico.SharedInstance.Camera != null)
		{
            NicoNico.SharedInstance.Camera.MicrophoneGain = gain;
		}
	}
	
    public override float GetRecordingMicrophoneGain()
	{
        // Reads as 0 when there is no camera.
        return NicoNico.SharedInstance.Camera != null ? NicoNico.SharedInstance.Camera.MicrophoneGain : 0;
	}

    
    // 録画開始
    // @arg mode : カメラモード(ステータス)
    private void StartRecordingFaceCameraSession(RecCameraMode mode)
    {
        // Settings come from _recCameraMode: CameraAndMicrophone is unmuted with video, CameraOnly
        // is muted with video, and MicrophoneOnly is unmuted and audio-only. Off starts nothing.
        if (_recCameraMode == RecCameraMode.CameraAndMicrophone)
        {
            NicoNico.SharedInstance.Camera.IsMicrophoneMuted = false;
            NicoNico.SharedInstance.Camera.IsAudioOnly = false;
            NicoNico.SharedInstance.Camera.StartSession();
        }
        else if (_recCameraMode == RecCameraMode.CameraOnly)
        {
            NicoNico.SharedInstance.Camera.IsMicrophoneMuted = true;
            NicoNico.SharedInstance.Camera.IsAudioOnly = false;
            NicoNico.SharedInstance.Camera.StartSession();
        }
        else if (_recCameraMode == RecCameraMode.MicrophoneOnly)
        {
            NicoNico.SharedInstance.Camera.IsMicrophoneMuted = false;
            NicoNico.SharedInstance.Camera.IsAudioOnly = true;
            NicoNico.SharedInstance.Camera.StartSession();
        }
    }

    public override void SetPublishingFaceCameraMicrophoneStatus(bool isEnableCamera, bool isEnableMicrophone)
	{
        // No Publisher means the request is ignored. There is no local cache here: the mode is
        // written to the publisher, and the getters below read it back from there.
        if (NicoNico.SharedInstance.Publisher == null)
        {
            return;
        }

        // Same four-way mapping as for recording, onto the publisher's Both, CameraOnly,
        // MicrophoneOnly and None.
        if (isEnableCamera && isEnableMicrophone)
        {
            NicoNico.SharedInstance.Publisher.PublishCameraMode = NicoNicoPublisher.CameraMode.Both;
        }
        else if (isEnableCamera)
        {
            NicoNico.SharedInstance.Publisher.PublishCameraMode = NicoNicoPublisher.CameraMode.CameraOnly;
        }
        else if (isEnableMicrophone)
        {
            NicoNico.SharedInstance.Publisher.PublishCameraMode = NicoNicoPublisher.CameraMode.MicrophoneOnly;
        }
        else
        {
            NicoNico.SharedInstance.Publisher.PublishCameraMode = NicoNicoPublisher.CameraMode.None;
        }
	}

    public override bool GetPublishingFaceCameraEnable()
	{
        if (NicoNico.SharedInstance.Publisher == null)
        {
            return false;
        }

        // Reads the publisher's current mode, so the result reflects whatever was last written to
        // it.
        var mode = NicoNico.SharedInstance.Publisher.PublishCameraMode;
        return (mode == NicoNicoPublisher.CameraMode.Both  
             || mode == NicoNicoPublisher.CameraMode.CameraOnly);
	}

    public override bool GetPublishingMicrophoneEnable()
    {
        if (NicoNico.SharedInstance.Publisher == null)
        {
            return false;
        }
        
        var mode = NicoNico.SharedInstance.Publisher.PublishCameraMode;
        return (mode == NicoNicoPublisher.CameraMode.Both 
             || mode == NicoNicoPublisher.CameraMode.MicrophoneOnly);
    }
    
    public override void SetPublishingMicrophoneGain(float gain)
	{
		// Clamped to 0..1 like the recording gain; dropped if there is no publisher.
		gain = Mathf.Clamp(gain, 0f, 1f);
        if (NicoNico.SharedInstance.Publisher != null)
		{
            NicoNico.SharedInstance.Publisher.MicrophoneGain = gain;
		}
	}
	
    public override float GetPublishingMicrophoneGain()
	{
        return NicoNico.SharedInstance.Publisher != null ? NicoNico.SharedInstance.Publisher.MicrophoneGain : 0;
	}

    // ----------------------
    // virtual実装 (Preview)
    // ----------------------
    public override int GetFaceCameraWindowX()
	{
		// The cast truncates the camera's float position; 0 when there is no camera.
		return NicoNico.SharedInstance.Camera != null ? (int)NicoNico.SharedInstance.Camera.PreviewPositionX : 0;
	}

    public override void SetFaceCameraWindowX(int screenX)
	{
		if (NicoNico.SharedInstance.Camera != null)
		{
            NicoNico.SharedInstance.Camera.PreviewPositionX = screenX;
		}
	}

    public override int GetFaceCameraWindowY()
	{
        // PreviewPositionY runs from the opposite screen edge, so both directions use
        // Screen.height minus the value. With a height of 1080, setting 100 stores 980, and
        // reading returns 1080 - 980 = 100. The round trip only matches if Screen.height does not
        // change in between.
        return NicoNico.SharedInstance.Camera != null ? (int)(Screen.height - NicoNico.SharedInstance.Camera.PreviewPositionY) : 0;
	}
	
    public override void SetFaceCameraWindowY(int screenY)
	{
		if (NicoNico.SharedInstance.Camera != null)
		{
            NicoNico.SharedInstance.Camera.PreviewPositionY = (Screen.height - screenY);
		}
	}

    public override int GetFaceCameraWindowWidth()
	{
		// Width and height pass straight through, truncated to int on read, and read as 0 without
		// a camera.
		return NicoNico.SharedInstance.Camera != null ? (int)NicoNico.SharedInstance.Camera.PreviewWidth : 0;
	}
	
    public override void SetFaceCameraWindowWidth(int w)
	{
		if (NicoNico.SharedInstance.Camera != null)
		{
            NicoNico.SharedInstance.Camera.PreviewWidth = w;
		}
	}
	
    public override int GetFaceCameraWindowHeight()
	{
		return NicoNico.SharedInstance.Camera != null ? (int)NicoNico.SharedInstance.Camera.PreviewHeight : 0;
	}
	
    public override void SetFaceCameraWindowHeight(int h)
	{
		if (NicoNico.SharedInstance.Camera != null)
		{
            NicoNico.SharedInstance.Camera.PreviewHeight = h;
		}
	}

    // ------------------
    // NicoNico Callback
    // ------------------
    #region OnStartRecording

    public void OnStartRecording()
	{
		// Entering recording also clears paused and finished, so state from an earlier take does
		// not carry over.
		_isRecording = true;
		_isRecordingPaused = false;
		_isRecordingFinished = false;
		
		VideoHostingUtil.OnStartRecording();
	}
	
    #endregion

	#region OnFinishRecording

	public void OnFinishRecording()
	{
		// The finished flag stays true until OnFinishUploadRecording clears it; the paused flag is
		// left unchanged here.
		_isRecording = false;

		_isRecordingFinished = true;
		VideoHostingUtil.OnFinishRecording();
    }

    #endregion

    #region OnPauseRecording

    public void OnPauseRecording()
	{
        // Only forwards the event; the paused flag is handled by PauseRecording and
        // ResumeRecording.
        VideoHostingUtil.OnPauseRecording();
    }

    #endregion

    #region OnResumeRecording

    public void OnResumeRecording()
	{
        VideoHostingUtil.OnResumeRecording();
    }

    #endregion
    
    #region OnStartUploadRecording

    public void OnStartUploadRecording()
	{
        // Uploading stays true until FinishedUploading arrives.
        _isRecordingUploading = true;
        VideoHostingUtil.OnStartUploadRecording();
    }
	
    #endregion

    #region OnFinishUploadRecording

    public void OnFinishUploadRecording(string strVideoId, string strUrl)
	{
        _isRecordingUploading = false;
		// Clearing finished here means an uploaded recording no longer counts as a finished one
		// waiting for upload.
		_isRecordingFinished = false;
		
        VideoHostingUtil.OnFinishUploadRecording(strVideoId, strUrl);
    }

    #endregion

	#region OnReadyForPublishing

	public void OnReadyForPublishing(NicoNicoPublisher publisher)
	{
		_isReadyForPublishing = true;
		// Seeds the timeout check, so if no UpdatePublishTimes arrives before the stop, this value
		// alone decides isTimeOut.
		_lastRemainingTime = publisher.RemainingTime;

		VideoHostingUtil.OnReadyForPublishing(publisher);

        // relayはデフォで勝手に開始されるのでconnection_doneの動的確認処理入れずにここで開始.
        NicoNico.SharedInstance.Publisher.StartPublishing();
	}

    #endregion

    #region OnStartPublishing

    public void OnStartPublishing()
	{
        // Ready is cleared once publishing actually starts, and paused is reset.
        _isReadyForPublishing = false;
		_isPublishing = true;
        _isPublishingPaused = false;

        VideoHostingUtil.OnStartPublishing();
    }

    #endregion

    #region OnFinishPublishing

    public void OnFinishPublishing()
	{
        _isPublishing = false;
        _isPublishingPaused = false;

        // A timeout means the last known remaining time was 0 or less. For example, a last update
        // of 0 reports a timeout, while 12.5 reports an early stop. The value is reset afterwards,
        // and the next OnReadyForPublishing seeds it again.
        var isTimeOut = _lastRemainingTime <= 0;

        VideoHostingUtil.OnFinishPublishing(isTimeOut);
		_lastRemainingTime = 0;
    }

    #endregion

    #region OnPausePublishing

    public void OnPausePublishing()
	{
        // Only forwards the event; _isPublishingPaused is set by PausePublishing.
        VideoHostingUtil.OnPausePublishing();
    }

    #endregion

	#region OnUpdatePublishingTime

	public void OnUpdatePublishingTime(float elapsedTime, float remainingTime)
	{
		// Only the remaining time is kept, for OnFinishPublishing; elapsedTime is not stored.
		_lastRemainingTime = remainingTime;
	}

	#endregion

	#region OnOpenedView

	public void OnOpenedView()
	{
		// The view and child-view handlers below only forward the event to VideoHostingUtil.
		VideoHostingUtil.OnOpenedView();
	}

	#endregion

	#region OnClosedView

	public void OnClosedView()
	{
		VideoHostingUtil.OnClosedView();
	}

	#endregion
	
	#region OnOpenedChildView

	public void OnOpenedChildView()
	{
		VideoHostingUtil.OnOpenedChildView();
	}

	#endregion

	#region OnClosedChildView

	public void OnClosedChildView()
	{
		VideoHostingUtil.OnClosedChildView();
	}

	#endregion

	// カメラ
	#region OnCameraStartedSession

	public void OnCameraStartedSession()
    {
        // Only forwards the event.
        VideoHostingUtil.OnCameraStartedSession();
    }

    #endregion

    #region OnCameraStoppedSession

    public void OnCameraStoppedSession()
    {
        VideoHostingUtil.OnCameraStoppedSession();

        // The flag is cleared before restarting, so a later stop does not start a session again.
        // The restart uses the mode current at that point, so the latest request wins, and if that
        // request was Off, nothing starts.
        if (_isReqRecCameraStart)
        {
            _isReqRecCameraStart = false;
            StartRecordingFaceCameraSession(_recCameraMode);
        }
    }

    #endregion
	
	#region OnError

	public void OnError(string domain, int code, string description, string reason)
	{
		// The log call goes to VideoHostingDebugger, whose methods are empty; all four error
		// fields are then forwarded to the utility.
		VideoHostingDebugger.Log(string.Format("CALLBACK: OnError domain={0} code={1} desc={2} reason={3}", domain, code, description, reason));
		VideoHostingUtil.OnError(domain, code, description, reason);
	}

	#endregion
}
