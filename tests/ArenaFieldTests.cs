using System.Collections;
using System.Collections.Generic;
using Cute;
using Cute.Toolbox;
using UnityEngine;
using Xunit;

public class ArenaFieldTests : EngineTest
{
	BattleCamera m_BattleCamera;

	/// <summary>Boots GameMgr, puts up a battle camera and loads the arena field.</summary>
	ArenaField Load()
	{
		new GameObject("GameMgr").AddComponent<GameMgr>();
		EngineLoop.Frame();
		m_BattleCamera = new GameObject("BattleCamera").AddComponent<BattleCamera>();
		m_BattleCamera.m_Camera = new GameObject("Camera").AddComponent<Camera>();
		m_BattleCamera.m_Camera.transform.parent = m_BattleCamera.transform;
		m_BattleCamera.BattleCameraPos = new Vector3(0f, 100f, -500f);
		m_BattleCamera.BattleCameraRot = new Vector3(30f, 0f, 0f);
		ArenaField field = new GameObject("Field").AddComponent<ArenaField>();
		EngineLoop.Run(0.6f);
		Assert.True(field.IsLoadDone);
		return field;
	}

	static void Near(Vector3 expected, Vector3 actual, float tolerance = 0.01f)
	{
		Assert.True((expected - actual).magnitude < tolerance, expected + " != " + actual);
	}

	static IEnumerator After(Coroutine co, List<string> log, string name)
	{
		yield return co;
		log.Add(name);
	}

	[Fact]
	public void FieldBuildWaitsForTheFieldAndIsDoneInTheShaderCallback()
	{
		new GameObject("GameMgr").AddComponent<GameMgr>();
		ArenaField field = new GameObject("Field").AddComponent<ArenaField>();
		EngineLoop.Frame();
		Assert.NotNull(GameObject.Find("BattleField09"));
		Assert.Null(field.Field);
		EngineLoop.Run(0.4f);
		Assert.False(field.IsLoadDone);
		EngineLoop.Run(0.2f);
		Assert.True(field.IsLoadDone);
		Assert.Same(GameMgr.GetIns().m_GameManagerObj.transform, field.Field.transform.parent);
		Assert.Same(field.Field.transform.FindChild("SetMaterialColorBGManager").gameObject, field.SetShaderGlobalColorBG.gameObject);
		Assert.Equal("Particles09", Assert.Single(Get<Dictionary<string, GameObject>>(field, "m_FieldObjDictionary")).Value.name);
		Assert.Equal("opening", Get<Dictionary<string, ParticleSystem>>(field, "m_FieldParticleSystemDictionary")["opening"].name);
	}

	[Fact]
	public void SetAndTapEffectsStartAtThePosition()
	{
		ArenaField field = Load();
		field.StartFieldSetEffect(new Vector3(1f, 2f, 3f));
		field.StartFieldTapEffect(2, new Vector3(4f, 5f, 6f));
		EngineLoop.Frame();
		Near(new Vector3(1f, 2f, 3f), GameObject.Find("CMN_FIELD_SET_9(Clone)").transform.position);
		Near(new Vector3(4f, 5f, 6f), GameObject.Find("CMN_FIELD_TAP(Clone)").transform.position);
		Near(new Vector3(4f, 5f, 6f), GameObject.Find("CMN_FIELD_TAP_9_1(Clone)").transform.position);
		Assert.Equal(EffectMgr.EngineType.SOLID, GameObject.Find("CMN_FIELD_TAP_9_1(Clone)").GetComponent<EffectBattle>().engineType);
	}

	[Fact]
	public void OpeningMovesTheCameraAlongThePathAndBack()
	{
		ArenaField field = Load();
		Transform camera = m_BattleCamera.m_Camera.transform;
		List<string> played = GameMgr.GetIns().GetComponent<CriAtomSource>().Played;
		DebugManager.DebugPage.m_BattleOPTimeType = DebugPage.CalcChangeTimeType.END;
		field.StartFieldOpening();
		Assert.Equal(DebugPage.CalcChangeTimeType.START, DebugManager.DebugPage.m_BattleOPTimeType);
		Assert.Equal("se_field_09/se_field_09_appear_1", Assert.Single(played));
		Assert.True(field.Field.GetComponentInChildren<ParticleSystem>().isPlaying);

		EngineLoop.Run(1f);
		// Half way in time and ease: near the curve's middle, (p0 + 3 p1 + 3 p2 + p3) / 8; not turned yet.
		Near(new Vector3(1207.5f, -415f, -46.25f), camera.localPosition, 10f);
		Near(new Vector3(-19f, -90f, 90f), camera.localEulerAngles);
		EngineLoop.Run(0.5f);
		Near(new Vector3(-28f, -103.5f, 98.5f), camera.localEulerAngles);
		EngineLoop.Run(0.5f);
		Near(new Vector3(-240f, -190f, -70f), camera.localPosition);
		Near(new Vector3(-37f, -117f, 107f), camera.localEulerAngles);
		Assert.Equal("se_sys/sys_camera_zoom_out", played[1]);
		Assert.Equal(DebugPage.CalcChangeTimeType.START, DebugManager.DebugPage.m_BattleOPTimeType);
		EngineLoop.Frame();
		Assert.Equal(DebugPage.CalcChangeTimeType.END, DebugManager.DebugPage.m_BattleOPTimeType);
		EngineLoop.Run(2f);
		Near(m_BattleCamera.BattleCameraPos, camera.localPosition);
		Near(m_BattleCamera.BattleCameraRot, camera.localEulerAngles);
		Assert.Null(camera.GetComponent<iTween>());
	}

	[Fact]
	public void GimmickAndShakeRunToTheirEnd()
	{
		ArenaField field = Load();
		GameObject gimic = new GameObject("gimic") { tag = "FieldGimic1" };
		List<string> log = new List<string>();
		BattleCoroutine runner = BattleCoroutine.GetInstance();
		runner.StartCoroutine(After(field.StartFieldGimic(gimic), log, "gimic 0"));
		runner.StartCoroutine(After(field.StartFieldGimic(gimic), log, "gimic 1"));
		runner.StartCoroutine(After(field.StartFieldShake(), log, "shake"));
		EngineLoop.Run(0.1f);
		Assert.Equal(new[] { "gimic 0", "gimic 1", "shake" }, log);
		Assert.Equal(1, Get<Dictionary<string, int>>(field, "m_GimicCntDictionary")["FieldGimic1"]);
	}

	[Fact]
	public void EffectBattleFindsItsEngineAndEffectSetUpNeedsGameMgr()
	{
		Shader.Include("Fx", "Fx(BG)");
		Renderer alone = new GameObject("alone").AddComponent<Renderer>();
		alone.sharedMaterial = new Material(Shader.Find("Fx"));
		alone.gameObject.AddComponent<EffectSetUp>().isField = true;
		EngineLoop.Frame();
		Assert.Equal("Fx", alone.material.shader.name);

		new GameObject("GameMgr").AddComponent<GameMgr>();
		GameMgr.GetIns().GetEffectMgrIns().Start(EffectMgr.EffectType.CMN_FIELD_SET_9, Vector3.zero, null);
		GameMgr.GetIns().GetEffectMgrIns().Start(EffectMgr.EffectType.CMN_FIELD_TAP_9_1, Vector3.zero, null);
		Renderer child = new GameObject("child").AddComponent<Renderer>();
		child.sharedMaterial = new Material(Shader.Find("Fx"));
		GameObject fx = new GameObject("fx");
		child.transform.parent = fx.transform;
		fx.AddComponent<EffectSetUp>().isField = true;
		EngineLoop.Frame();
		EffectBattle flatout = GameObject.Find("CMN_FIELD_SET_9(Clone)").GetComponent<EffectBattle>();
		Assert.Equal(EffectMgr.EngineType.FLATOUT, flatout.engineType);
		Assert.Null(flatout.AnimationObj);
		EffectBattle solid = GameObject.Find("CMN_FIELD_TAP_9_1(Clone)").GetComponent<EffectBattle>();
		Assert.Same(solid.transform.FindChild("anim").GetComponent<Animation>(), solid.AnimationObj);
		Assert.Equal("Fx(BG)", child.material.shader.name);
	}
}
