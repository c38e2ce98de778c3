/*
 * Holds an inspector-assigned array of meshes for an effect object.
 */
using UnityEngine;

public class SerializeEffectMesh : MonoBehaviour {

	[SerializeField]
	public Mesh[] SerializeMeshs;
}
