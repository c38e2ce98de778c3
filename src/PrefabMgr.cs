using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Loads prefabs from Resources and hands them out by path.
/// </summary>
public class PrefabMgr : MonoBehaviour
{
	private Dictionary<string, GameObject> m_PrefabDict = new Dictionary<string, GameObject>();

	public void Load(string path)
	{
		if (!m_PrefabDict.ContainsKey(path))
		{
			m_PrefabDict[path] = Resources.Load<GameObject>(path);
		}
	}

	/// <summary>The prefab loaded from the path, or null when it was not loaded.</summary>
	public GameObject Get(string path)
	{
		GameObject prefab;
		return m_PrefabDict.TryGetValue(path, out prefab) ? prefab : null;
	}
}
