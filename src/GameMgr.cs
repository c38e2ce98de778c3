using System.Collections;
using UnityEngine;
using Wizard;
using Wizard.ToolboxGame;

/// <summary>
/// The game's start. It sits on the object named "GameMgr" that the GameMgr scene holds: on Awake
/// it creates the managers and singletons, then its boot loads the game's data (the text table
/// and the master data) and sets the boot system that the title waits for.
/// </summary>
public class GameMgr : MonoBehaviour
{
	private static GameMgr s_Instance;

	public GameObject m_GameManagerObj;

	private EffectMgr m_EffectMgr;
	private SoundMgr m_SoundMgr;
	private DataMgr m_DataMgr;
	private PrefabMgr m_PrefabMgr;

	public static GameMgr GetIns()
	{
		return s_Instance;
	}

	public EffectMgr GetEffectMgrIns()
	{
		return m_EffectMgr;
	}

	public SoundMgr GetSoundMgrIns()
	{
		return m_SoundMgr;
	}

	public DataMgr GetDataMgrIns()
	{
		return m_DataMgr;
	}

	public PrefabMgr GetPrefabMgrIns()
	{
		return m_PrefabMgr;
	}

	void Awake()
	{
		s_Instance = this;
		m_GameManagerObj = gameObject;
		DontDestroyOnLoad(gameObject);

		m_EffectMgr = gameObject.AddComponent<EffectMgr>();
		m_SoundMgr = gameObject.AddComponent<SoundMgr>();
		m_DataMgr = gameObject.AddComponent<DataMgr>();
		m_PrefabMgr = gameObject.AddComponent<PrefabMgr>();
		gameObject.AddComponent<UIManager>();
		gameObject.AddComponent<TempData>();
		gameObject.AddComponent<MasterDataManager>();
	}

	IEnumerator Start()
	{
		Data.SystemText = SystemText.Load("Text/SystemText");
		MasterDataManager.instance.SetupAllMasterGroups();
		m_DataMgr.SetupFromMasterData();
		yield return null;

		Toolbox.BootSystem = this;
	}
}
