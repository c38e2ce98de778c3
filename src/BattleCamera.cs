using UnityEngine;

/// <summary>
/// The battle's camera and the local position and rotation it has during the battle.
/// </summary>
public class BattleCamera : MonoBehaviour
{
	public Camera m_Camera;
	public Vector3 BattleCameraPos;
	public Vector3 BattleCameraRot;
}
