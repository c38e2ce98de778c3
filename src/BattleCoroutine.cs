using UnityEngine;

/// <summary>
/// Runs the battle's coroutines on an object of its own, created on first use.
/// </summary>
public class BattleCoroutine : MonoBehaviour
{
	private static BattleCoroutine s_Instance;

	public static BattleCoroutine GetInstance()
	{
		if (s_Instance == null)
		{
			s_Instance = new GameObject("BattleCoroutine").AddComponent<BattleCoroutine>();
		}
		return s_Instance;
	}
}
