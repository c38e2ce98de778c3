using UnityEngine;

/// <summary>
/// A video hosting service as the game drives it: recording, uploading, watching, live
/// broadcasting, the face camera and microphone and the camera's preview window. As written here
/// every member answers for a service the device does not support: nothing is recorded or
/// broadcast, and every query answers false or 0. Each service's implementation overrides them.
/// </summary>
public class VideoHostingImplBase : MonoBehaviour
{
	protected bool _isInitialized;
	protected bool _isReadyForRecording;
	protected bool _isRecording;
	protected bool _isRecordingPaused;
	protected bool _isRecordingFinished;
	protected bool _isRecordingUploading;
	protected bool _isReadyForPublishing;
	protected bool _isPublishing;
	protected bool _isPublishingPaused;

	protected virtual void Start()
	{
	}

	protected virtual void Update()
	{
	}

	protected virtual void OnDestroy()
	{
	}

	public virtual bool IsVideoHostingSupported() { return false; }

	public virtual void StartRecording() { }
	public virtual void StopRecording() { }
	public virtual void PauseRecording() { }
	public virtual void ResumeRecording() { }
	public virtual bool IsRecording() { return false; }
	public virtual bool IsRecordingPause() { return false; }
	public virtual void UploadRecording() { }

	public virtual void WatchRecording() { }

	public virtual void StartPublishing() { }
	public virtual void StopPublishing() { }
	public virtual void PausePublishing() { }
	public virtual void ResumePublishing() { }
	public virtual bool IsPublising() { return false; }
	public virtual bool IsPublishingPause() { return false; }
	public virtual void SetPublishingReceiveCommentEnable(bool isEnable) { }
	public virtual void ShowPublishingMenu() { }

	public virtual void SetRecordingFaceCameraMicrophoneStatus(bool isEnableCamera, bool isEnableMicrophone) { }
	public virtual bool GetRecordingFaceCameraEnable() { return false; }
	public virtual bool GetRecordingMicrophoneEnable() { return false; }
	public virtual void SetRecordingMicrophoneGain(float gain) { }
	public virtual float GetRecordingMicrophoneGain() { return 0; }
	public virtual void SetPublishingFaceCameraMicrophoneStatus(bool isEnableCamera, bool isEnableMicrophone) { }
	public virtual bool GetPublishingFaceCameraEnable() { return false; }
	public virtual bool GetPublishingMicrophoneEnable() { return false; }
	public virtual void SetPublishingMicrophoneGain(float gain) { }
	public virtual float GetPublishingMicrophoneGain() { return 0; }

	public virtual int GetFaceCameraWindowX() { return 0; }
	public virtual void SetFaceCameraWindowX(int screenX) { }
	public virtual int GetFaceCameraWindowY() { return 0; }
	public virtual void SetFaceCameraWindowY(int screenY) { }
	public virtual int GetFaceCameraWindowWidth() { return 0; }
	public virtual void SetFaceCameraWindowWidth(int w) { }
	public virtual int GetFaceCameraWindowHeight() { return 0; }
	public virtual void SetFaceCameraWindowHeight(int h) { }
}
