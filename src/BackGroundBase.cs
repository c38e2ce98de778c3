using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A battlefield. On start it finds the battle camera, builds the field (BattleFieldBuild) and
/// loads its field prefab (Resources "Field/" + m_Str3DFieldPath) as the object named
/// m_Str3DFieldPath. Its opening, gimmicks and shake run on the battle coroutine runner.
/// </summary>
public abstract class BackGroundBase : MonoBehaviour
{
	public abstract int FieldId { get; }

	public GameObject Field { get; protected set; }

	public bool IsLoadDone { get; protected set; }

	public SetShaderGlobalColorBG SetShaderGlobalColorBG { get; protected set; }

	protected string m_Str3DFieldNo;
	protected string m_Str3DFieldPath;
	protected BattleCamera m_BattleCamera;
	protected List<string> m_GimicAudioList;
	protected GameObject m_FieldModel;
	protected GameObject m_FieldParticles;
	protected Dictionary<string, GameObject> m_FieldObjDictionary = new Dictionary<string, GameObject>();
	protected Dictionary<string, ParticleSystem> m_FieldParticleSystemDictionary = new Dictionary<string, ParticleSystem>();
	/// <summary>Per gimmick tag, how many times that gimmick ran before the current run.</summary>
	protected Dictionary<string, int> m_GimicCntDictionary = new Dictionary<string, int>();

	void Awake()
	{
		m_Str3DFieldNo = FieldId.ToString("D2");
		m_Str3DFieldPath = "BattleField" + m_Str3DFieldNo;
	}

	void Start()
	{
		m_BattleCamera = FindObjectOfType<BattleCamera>();
		BattleFieldBuild();
		GameObject field = (GameObject)Instantiate(Resources.Load("Field/" + m_Str3DFieldPath));
		field.name = m_Str3DFieldPath;
	}

	protected abstract void BattleFieldBuild();

	/// <summary>Waits until an object of that name exists, checking every interval seconds, then calls back.</summary>
	protected IEnumerator ObjectChecker(float interval, string name, Action callback)
	{
		while (GameObject.Find(name) == null)
		{
			yield return new WaitForSeconds(interval);
		}
		callback();
	}

	public Coroutine StartFieldOpening()
	{
		return BattleCoroutine.GetInstance().StartCoroutine(RunFieldOpening());
	}

	public Coroutine StartFieldGimic(GameObject obj)
	{
		int cnt;
		m_GimicCntDictionary[obj.tag] = m_GimicCntDictionary.TryGetValue(obj.tag, out cnt) ? cnt + 1 : 0;
		return BattleCoroutine.GetInstance().StartCoroutine(RunFieldGimic(obj));
	}

	public Coroutine StartFieldShake()
	{
		return BattleCoroutine.GetInstance().StartCoroutine(RunFieldShake());
	}

	protected virtual IEnumerator RunFieldOpening()
	{
		yield break;
	}

	protected virtual IEnumerator RunFieldGimic(GameObject obj)
	{
		yield break;
	}

	protected virtual IEnumerator RunFieldShake()
	{
		yield break;
	}

	public abstract void StartFieldSetEffect(Vector3 pos);

	/// <summary>The tap effect every field shows where the field is tapped.</summary>
	public virtual void StartFieldTapEffect(int areaId, Vector3 pos)
	{
		GameMgr.GetIns().GetEffectMgrIns().Start(EffectMgr.EffectType.CMN_FIELD_TAP, pos, null);
	}
}
