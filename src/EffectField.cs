/*
 * Gives every renderer under this object the shader variant whose name ends in "(BG)" when Unity
 * can find it, and otherwise looks up its current shader again by name.
 */
using UnityEngine;

public class EffectField : MonoBehaviour
{
	void Start()
	{
		ChangeShader();
	}

	void ChangeShader()
	{
		Renderer[] TmpRenderer = gameObject.GetComponentsInChildren<Renderer>();
		for(int i = 0; i < TmpRenderer.Length; i++)
		{
			// Reading material gives each renderer its own material instance.
			if(Shader.Find(TmpRenderer[i].material.shader.name + "(BG)") != null)
			{
				TmpRenderer[i].material.shader = Shader.Find(TmpRenderer[i].material.shader.name + "(BG)");
			}
			else
			{
				TmpRenderer[i].material.shader = Shader.Find(TmpRenderer[i].material.shader.name);
			}
		}


	}
}
