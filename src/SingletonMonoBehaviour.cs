using UnityEngine;

/// <summary>
/// A component of which the scene holds one; instance finds it on first use.
/// </summary>
public class SingletonMonoBehaviour<T> : MonoBehaviour where T : SingletonMonoBehaviour<T>
{
	private static T s_Instance;

	public static T instance
	{
		get
		{
			if (s_Instance == null)
			{
				s_Instance = FindObjectOfType<T>();
			}
			return s_Instance;
		}
	}
}
