// Stand-in for the NicoNico SDK: recording, the upload, portal and publish views, the live
// broadcast publisher and the face camera session. Nothing is captured or sent; each call keeps
// its state and raises the SDK's callbacks. Stand-in only: Reset, the IsEnabled setter,
// RefusesPublishView, CurrentView, ConfirmView, CloseView, RaiseError and NicoNicoPublisher.PassTime
// let the host play the user and the service.
using System.Collections.Generic;

public class NicoNico
{
	public enum VideoCategory { Game }

	/// <summary>Stand-in only: the kinds of view the SDK shows over the game.</summary>
	public enum ViewKind { Upload, Portal, Publish, PublishMenu }

	/// <summary>Stand-in only: an open view and what the game passed to it.</summary>
	public class View
	{
		public ViewKind Kind;
		public string Title;
		public string Description;
		public List<string> Tags;
		public List<string> EditableTags;
	}

	public delegate void FailedErrorDelegate(string domain, int code, string description, string reason);
	public delegate void StartedRecordingDelegate();
	public delegate void StoppedRecordingDelegate();
	public delegate void PausedRecordingDelegate();
	public delegate void ResumedRecordingDelegate();
	public delegate void StartedUploadingDelegate();
	public delegate void FinishedUploadingDelegate(string videoId, string url);
	public delegate void ReadyForPublishingDelegate(NicoNicoPublisher publisher);
	public delegate void StartedPublishingDelegate();
	public delegate void StoppedPublishingDelegate();
	public delegate void PausedPublishingDelegate();
	public delegate void UpdatePublishTimesDelegate(float elapsedTime, float remainingTime);
	public delegate void OpenedViewDelegate();
	public delegate void ClosedViewDelegate();
	public delegate void OpenedChildViewDelegate();
	public delegate void ClosedChildViewDelegate();
	public delegate void CameraStartedSessionDelegate();
	public delegate void CameraStoppedSessionDelegate();

	public FailedErrorDelegate FailedError;
	public StartedRecordingDelegate StartedRecording;
	public StoppedRecordingDelegate StoppedRecording;
	public PausedRecordingDelegate PausedRecording;
	public ResumedRecordingDelegate ResumedRecording;
	public StartedUploadingDelegate StartedUploading;
	public FinishedUploadingDelegate FinishedUploading;
	public ReadyForPublishingDelegate ReadyForPublishing;
	public StartedPublishingDelegate StartedPublishing;
	public StoppedPublishingDelegate StoppedPublishing;
	public PausedPublishingDelegate PausedPublishing;
	public UpdatePublishTimesDelegate UpdatePublishTimes;
	public OpenedViewDelegate OpenedView;
	public ClosedViewDelegate ClosedView;
	public OpenedChildViewDelegate OpenedChildView;
	public ClosedChildViewDelegate ClosedChildView;
	public CameraStartedSessionDelegate CameraStartedSession;
	public CameraStoppedSessionDelegate CameraStoppedSession;

	public static NicoNico SharedInstance { get; private set; } = new NicoNico();

	/// <summary>Whether the SDK runs on this device; the setter is stand-in only.</summary>
	public bool IsEnabled { get; set; } = true;
	public bool IsRecording { get; private set; }
	public NicoNicoPublisher Publisher { get; private set; }
	public NicoNicoCamera Camera { get; private set; }

	/// <summary>Stand-in only: the publish view cannot open (ShowPublishView answers false).</summary>
	public bool RefusesPublishView;
	/// <summary>Stand-in only: the view open now, or null.</summary>
	public View CurrentView { get; private set; }

	private bool m_IsRecordingPaused;
	private int m_UploadCount;

	NicoNico()
	{
		Camera = new NicoNicoCamera(this);
	}

	/// <summary>Stand-in only: a fresh SDK, as when the application starts.</summary>
	public static void Reset()
	{
		SharedInstance = new NicoNico();
	}

	public void StartRecording()
	{
		if (!IsEnabled || IsRecording) return;
		IsRecording = true;
		m_IsRecordingPaused = false;
		StartedRecording?.Invoke();
	}

	public void StopRecording()
	{
		if (!IsRecording) return;
		IsRecording = false;
		m_IsRecordingPaused = false;
		StoppedRecording?.Invoke();
	}

	public void PauseRecording()
	{
		if (!IsRecording || m_IsRecordingPaused) return;
		m_IsRecordingPaused = true;
		PausedRecording?.Invoke();
	}

	public void ResumeRecording()
	{
		if (!m_IsRecordingPaused) return;
		m_IsRecordingPaused = false;
		ResumedRecording?.Invoke();
	}

	public bool ShowUploadView(VideoCategory category, string title, string description, List<string> editableTags, List<string> tags)
	{
		return Open(new View { Kind = ViewKind.Upload, Title = title, Description = description, Tags = tags, EditableTags = editableTags });
	}

	public bool ShowPortalView(string liveId, string title, string description, List<string> tags)
	{
		return Open(new View { Kind = ViewKind.Portal, Title = title, Description = description, Tags = tags });
	}

	/// <summary>Opens the view where the user sets up a broadcast; confirming it makes the Publisher.</summary>
	public bool ShowPublishView(string title, string description, List<string> tags)
	{
		if (RefusesPublishView) return false;
		return Open(new View { Kind = ViewKind.Publish, Title = title, Description = description, Tags = tags });
	}

	/// <summary>Opens the broadcast's menu as a child view over the game.</summary>
	public void ShowPublishMenu()
	{
		Open(new View { Kind = ViewKind.PublishMenu });
	}

	bool Open(View view)
	{
		if (!IsEnabled) return false;
		CurrentView = view;
		if (view.Kind == ViewKind.PublishMenu) OpenedChildView?.Invoke();
		else OpenedView?.Invoke();
		return true;
	}

	/// <summary>Stand-in only: the user closes the open view without going on.</summary>
	public void CloseView()
	{
		View view = CurrentView;
		if (view == null) return;
		CurrentView = null;
		if (view.Kind == ViewKind.PublishMenu) ClosedChildView?.Invoke();
		else ClosedView?.Invoke();
	}

	/// <summary>
	/// Stand-in only: the user goes on from the open view. The upload view uploads the recording;
	/// the publish view makes the Publisher and reports it ready.
	/// </summary>
	public void ConfirmView()
	{
		View view = CurrentView;
		CloseView();
		if (view == null) return;
		if (view.Kind == ViewKind.Upload)
		{
			StartedUploading?.Invoke();
			m_UploadCount++;
			FinishedUploading?.Invoke("sm" + m_UploadCount, "https://www.nicovideo.jp/watch/sm" + m_UploadCount);
		}
		else if (view.Kind == ViewKind.Publish)
		{
			Publisher = new NicoNicoPublisher(this);
			ReadyForPublishing?.Invoke(Publisher);
		}
	}

	/// <summary>Stand-in only: the SDK reports an error.</summary>
	public void RaiseError(string domain, int code, string description, string reason)
	{
		FailedError?.Invoke(domain, code, description, reason);
	}
}

/// <summary>A live broadcast set up in the publish view.</summary>
public class NicoNicoPublisher
{
	public enum CameraMode { None, CameraOnly, MicrophoneOnly, Both }

	/// <summary>The length of a broadcast, in seconds.</summary>
	public const float BROADCAST_TIME = 1800f;

	private readonly NicoNico m_Owner;

	public bool IsPublishing { get; private set; }
	public bool IsPaused { get; private set; }
	public bool IsCommentVisible { get; set; } = true;
	public CameraMode PublishCameraMode { get; set; }
	public float MicrophoneGain { get; set; } = 1f;
	public float ElapsedTime { get; private set; }
	public float RemainingTime { get; private set; } = BROADCAST_TIME;

	internal NicoNicoPublisher(NicoNico owner)
	{
		m_Owner = owner;
	}

	/// <summary>Starts the broadcast, or resumes it when paused.</summary>
	public bool StartPublishing()
	{
		if ((IsPublishing && !IsPaused) || RemainingTime <= 0) return false;
		IsPublishing = true;
		IsPaused = false;
		m_Owner.StartedPublishing?.Invoke();
		return true;
	}

	public bool PausePublishing()
	{
		if (!IsPublishing || IsPaused) return false;
		IsPaused = true;
		m_Owner.PausedPublishing?.Invoke();
		return true;
	}

	public bool StopPublishing()
	{
		if (!IsPublishing) return false;
		IsPublishing = false;
		IsPaused = false;
		m_Owner.StoppedPublishing?.Invoke();
		return true;
	}

	/// <summary>Stand-in only: broadcast time passes; the broadcast stops when its time runs out.</summary>
	public void PassTime(float seconds)
	{
		if (!IsPublishing || IsPaused) return;
		ElapsedTime += seconds;
		RemainingTime = System.Math.Max(0f, RemainingTime - seconds);
		m_Owner.UpdatePublishTimes?.Invoke(ElapsedTime, RemainingTime);
		if (RemainingTime <= 0) StopPublishing();
	}
}

/// <summary>The face camera and microphone, and the preview window the camera is shown in.</summary>
public class NicoNicoCamera
{
	private readonly NicoNico m_Owner;

	public bool IsRunning { get; private set; }
	public bool IsMicrophoneMuted { get; set; }
	public bool IsAudioOnly { get; set; }
	public float MicrophoneGain { get; set; } = 1f;
	public float PreviewPositionX { get; set; }
	public float PreviewPositionY { get; set; }
	public float PreviewWidth { get; set; }
	public float PreviewHeight { get; set; }

	internal NicoNicoCamera(NicoNico owner)
	{
		m_Owner = owner;
	}

	public void StartSession()
	{
		if (IsRunning) return;
		IsRunning = true;
		m_Owner.CameraStartedSession?.Invoke();
	}

	public void StopSession()
	{
		if (!IsRunning) return;
		IsRunning = false;
		m_Owner.CameraStoppedSession?.Invoke();
	}
}
