using UnityEngine;

/// <summary>
/// The game's way to the video hosting service: it sits beside VideoHostingUtil, takes the NicoNico
/// implementation when the device supports it and the "unsupported" one otherwise, and forwards
/// the calls to it.
/// </summary>
public class VideoHostingManager : SingletonMonoBehaviour<VideoHostingManager>
{
	private VideoHostingImplBase m_Impl;

	void Awake()
	{
		m_Impl = gameObject.AddComponent<VideoHostingImplNicoNico>();
		if (!m_Impl.IsVideoHostingSupported())
		{
			Destroy(m_Impl);
			m_Impl = gameObject.AddComponent<VideoHostingImplNull>();
		}
	}

	public bool IsRecording() { return m_Impl.IsRecording(); }
	public bool IsRecordingPause() { return m_Impl.IsRecordingPause(); }
	public void PauseRecording() { m_Impl.PauseRecording(); }
	public void ResumeRecording() { m_Impl.ResumeRecording(); }

	public bool IsPublising() { return m_Impl.IsPublising(); }
	public bool IsPublishingPause() { return m_Impl.IsPublishingPause(); }
	public void PausePublishing() { m_Impl.PausePublishing(); }
	public void ResumePublishing() { m_Impl.ResumePublishing(); }

	public void SetRecordingFaceCameraMicrophoneStatus(bool isEnableCamera, bool isEnableMicrophone) { m_Impl.SetRecordingFaceCameraMicrophoneStatus(isEnableCamera, isEnableMicrophone); }
	public bool GetRecordingFaceCameraEnable() { return m_Impl.GetRecordingFaceCameraEnable(); }
	public void SetPublishingFaceCameraMicrophoneStatus(bool isEnableCamera, bool isEnableMicrophone) { m_Impl.SetPublishingFaceCameraMicrophoneStatus(isEnableCamera, isEnableMicrophone); }
	public bool GetPublishingFaceCameraEnable() { return m_Impl.GetPublishingFaceCameraEnable(); }
	public bool GetPublishingMicrophoneEnable() { return m_Impl.GetPublishingMicrophoneEnable(); }
}
