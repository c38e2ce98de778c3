using UnityEngine;

/// <summary>
/// Plays the game's sound effects through the audio middleware's source.
/// </summary>
public class SoundMgr : MonoBehaviour
{
	/// <summary>The cue sheet that holds the Se.TYPE cues.</summary>
	public const string SE_CUE_SHEET = "se_sys";

	private CriAtomSource m_SeSource;

	void Awake()
	{
		m_SeSource = gameObject.AddComponent<CriAtomSource>();
	}

	/// <summary>Plays a system sound effect; its cue is the type's name in lower case.</summary>
	public void PlaySe(Se.TYPE type)
	{
		PlaySeByStr(type.ToString().ToLower(), SE_CUE_SHEET);
	}

	public void PlaySeByStr(string cueName, string cueSheet)
	{
		m_SeSource.cueSheet = cueSheet;
		m_SeSource.Play(cueName);
	}
}
