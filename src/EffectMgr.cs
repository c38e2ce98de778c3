using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Starts the battle's effects and sets up the shaders of effect and field objects.
/// </summary>
public class EffectMgr : MonoBehaviour
{
	public enum EffectType
	{
		CMN_FIELD_TAP,
		CMN_FIELD_SET_9,
		CMN_FIELD_TAP_9_1,
	}

	public enum MoveType
	{
		NONE,
	}

	public enum EngineType
	{
		FLATOUT,
		SOLID,
	}

	/// <summary>
	/// Spawns the effect type's prefab (Resources "Effect/" + type) at the position, under the
	/// parent when one is given; it plays as a FLATOUT effect when it has a "MOT_root" child.
	/// </summary>
	public void Start(EffectType type, Vector3 pos, Transform parent)
	{
		GameObject obj = (GameObject)Instantiate(Resources.Load("Effect/" + type));
		obj.transform.parent = parent;
		obj.transform.position = pos;
		EffectBattle effect = obj.AddComponent<EffectBattle>();
		effect.engineType = obj.transform.FindChild("MOT_root") != null ? EngineType.FLATOUT : EngineType.SOLID;
	}

	/// <summary>
	/// Gives every renderer of the object and its children the shader of its shader's name, the
	/// field's "(BG)" one when isField and there is one, then calls back.
	/// </summary>
	public void SetUIParticleShader(GameObject obj, Action callback, bool isBattle, bool isField)
	{
		foreach (Renderer renderer in obj.GetComponentsInChildren<Renderer>(true))
		{
			if (renderer.sharedMaterial == null || renderer.sharedMaterial.shader == null) continue;
			string name = renderer.material.shader.name;
			if (isField && Shader.Find(name + "(BG)") != null)
			{
				renderer.material.shader = Shader.Find(name + "(BG)");
			}
			else
			{
				renderer.material.shader = Shader.Find(name);
			}
		}
		if (callback != null) callback();
	}

	/// <summary>Sets up the shaders of each object as field objects, then calls back.</summary>
	public void SetUIParticleShader(List<GameObject> objs, Action callback, bool isField)
	{
		foreach (GameObject obj in objs)
		{
			SetUIParticleShader(obj, null, true, isField);
		}
		if (callback != null) callback();
	}
}
