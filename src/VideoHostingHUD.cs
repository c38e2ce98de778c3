using UnityEngine;

/// <summary>
/// The overlay shown while the recording or broadcast mode is on: the recording, live and pause
/// marks, the play and setting buttons on their own panel, and the face camera adjust switch with
/// the frame it shows around the camera's preview.
/// </summary>
public class VideoHostingHUD : MonoBehaviour
{
	public enum HUDMode
	{
		Recording,
		Publishing,
	}

	/// <summary>Depths of the control buttons' panel: in battle they go above the battle's panels.</summary>
	public const int CONTROLBUTTON_LAYER_DEFAULT = 10;
	public const int CONTROLBUTTON_LAYER_BATTLE = 60;

	[SerializeField]
	private GameObject m_RecMark;

	[SerializeField]
	private GameObject m_LiveMark;

	[SerializeField]
	private GameObject m_PauseMark;

	[SerializeField]
	private UIPanel m_ControlButtons;

	[SerializeField]
	private UIButton m_PlayButton;

	[SerializeField]
	private UIButton m_SettingButton;

	[SerializeField]
	private UIButton m_FaceCameraSwitch;

	[SerializeField]
	private GameObject m_FaceCameraFrame;

	private bool m_IsInitialized;

	public HUDMode Mode { get; set; }

	void Start()
	{
		m_IsInitialized = true;
	}

	public bool GetInitialized()
	{
		return m_IsInitialized;
	}

	public void OnStartRecording()
	{
		SetMarks(m_RecMark, true);
	}

	public void OnFinishRecording()
	{
		SetMarks(m_RecMark, false);
	}

	public void OnPauseRecording()
	{
		m_PauseMark.SetActive(true);
	}

	public void OnResumeRecording()
	{
		m_PauseMark.SetActive(false);
	}

	public void OnStartPublishing()
	{
		SetMarks(m_LiveMark, true);
	}

	public void OnFinishPublishing()
	{
		SetMarks(m_LiveMark, false);
	}

	public void OnPausePublishing()
	{
		m_PauseMark.SetActive(true);
	}

	/// <summary>Shows or hides the mark; either way the pause mark goes.</summary>
	private void SetMarks(GameObject mark, bool isOn)
	{
		mark.SetActive(isOn);
		m_PauseMark.SetActive(false);
	}

	/// <summary>Shows the adjust frame around the face camera's preview.</summary>
	public void InitFaceCameraAdjust()
	{
		m_FaceCameraFrame.SetActive(true);
	}

	public void EndFaceCameraAdjust()
	{
		m_FaceCameraFrame.SetActive(false);
	}

	public void SetFaceCameraAdjustSwitchEnable(bool isEnable)
	{
		m_FaceCameraSwitch.isEnabled = isEnable;
	}

	public void SetPushEnablePlay(bool isEnable)
	{
		m_PlayButton.isEnabled = isEnable;
	}

	public void SetPushEnableSetting(bool isEnable)
	{
		m_SettingButton.isEnabled = isEnable;
	}

	public void SetControlButtonLayer(int layer)
	{
		m_ControlButtons.depth = layer;
	}
}
