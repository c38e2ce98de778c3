/*
 * Holds inspector-assigned arrays of animations and skinned mesh renderers, each beside its own
 * string array.
 */
using UnityEngine;

public class SerializeEffectObject : MonoBehaviour {

	[SerializeField]
	public Animation[] SerializeAnims;

	[SerializeField]
	public string[] SerializeAnimStr;

	[SerializeField]
	public SkinnedMeshRenderer[] SerializeRenderer;

	[SerializeField]
	public string[] SerializeRendererStr;
}
