using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Wizard;
using Xunit;

public class EngineJobsTests : EngineTest
{
	[Fact]
	public void EffectFieldSwitchesToTheBGVariantWhereOneExists()
	{
		Shader.Include("Unlit", "Unlit(BG)", "Plain");
		GameObject field = new GameObject("field");
		Renderer withBG = new GameObject("a").AddComponent<Renderer>();
		Renderer without = new GameObject("b").AddComponent<Renderer>();
		withBG.transform.parent = field.transform;
		without.transform.parent = field.transform;
		Material shared = new Material(Shader.Find("Unlit"));
		withBG.sharedMaterial = shared;
		without.sharedMaterial = new Material(Shader.Find("Plain"));
		field.AddComponent<EffectField>();

		EngineLoop.Frame();

		Assert.Equal("Unlit(BG)", withBG.material.shader.name);
		Assert.Equal("Plain", without.material.shader.name);
		Assert.Equal("Unlit", shared.shader.name);
	}

	[Fact]
	public void SharedParticleEmitterEmitsOnePerChildPerBurst()
	{
		GameObject go = new GameObject("emitter");
		SharedParticleEmitter emitter = go.AddComponent<SharedParticleEmitter>();
		ParticleSystem ps = go.GetComponent<ParticleSystem>();
		ps.startDelay = 0.5f;
		ps.emissionRate = 4f;
		ps.startSize = 3f;
		ps.startLifetime = 2f;
		GameObject unique = new GameObject("unique");
		unique.transform.parent = go.transform;
		unique.transform.localPosition = new Vector3(1, 2, 3);
		unique.AddComponent<UniqueParticleParam>().size = 7f;
		new GameObject("plain").transform.parent = go.transform;

		for (int i = 0; i < 3; i++) EngineLoop.Frame(0.125f);
		Assert.Empty(ps.Emitted);
		Assert.False(ps.enableEmission);
		EngineLoop.Frame(0.125f);
		Assert.Equal(2, ps.Emitted.Count);
		Assert.Equal(7f, ps.Emitted[0].size);
		Assert.Equal(new Vector3(1, 2, 3), ps.Emitted[0].position);
		Assert.Equal(3f, ps.Emitted[1].size);
		Assert.Equal(2f, ps.Emitted[1].lifetime);
		EngineLoop.Frame(0.125f);
		Assert.Equal(2, ps.Emitted.Count);
		EngineLoop.Frame(0.125f);
		Assert.Equal(4, ps.Emitted.Count);

		ps.loop = false;
		EngineLoop.Run(2f);
		Assert.Equal(6, ps.Emitted.Count);
	}

	[Fact]
	public void GameManagerSeedLoadsTheManagerSceneOnlyWhenItIsMissing()
	{
		SceneManager.Register("GameMgr", () => new GameObject("GameMgr"));
		GameObject seed = new GameObject("seed");
		seed.AddComponent<GameManagerSeed>();

		EngineLoop.Frame();
		Assert.NotNull(seed.transform);
		Assert.Null(GameObject.Find("GameMgr"));
		EngineLoop.Run(0.1f);

		Assert.NotNull(GameObject.Find("GameMgr"));
		Assert.True(seed == null);
		Assert.Contains("GameMgr load progress: 0 isDone: False", Debug.Logs);
		Assert.Contains("GameMgr Loading complete", Debug.Logs);
		Assert.Contains("final progress: 1isDone: True", Debug.Logs);

		Debug.Logs.Clear();
		GameObject second = new GameObject("seed2");
		second.AddComponent<GameManagerSeed>();
		EngineLoop.Frame();
		Assert.True(second == null);
		Assert.Empty(Debug.Logs);
	}

	[Fact]
	public void WebViewScreenAddsTheBoxColliderItRequires()
	{
		GameObject go = new GameObject("web");
		go.AddComponent<WebViewScreen>();
		Assert.NotNull(go.GetComponent<BoxCollider>());
	}
}
