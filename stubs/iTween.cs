// Stand-in for the iTween tweening plug-in: MoveTo (through the points of "path", or to "position")
// and RotateTo (to the Euler angles of "rotation") with "time", "delay", "islocal" and the two ease
// types the game names. Each tween is an iTween component on the target that plays in Update and
// removes itself at the end. The path is followed point to point; rotations turn the local angles.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeInOutQuad, easeInOutExpo }

	Vector3[] m_Points;
	bool m_Rotate, m_IsLocal, m_Began;
	float m_Time, m_Delay, m_Elapsed;
	EaseType m_EaseType;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, false); }

	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, true); }

	static void Launch(GameObject target, Hashtable args, bool rotate)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.m_Rotate = rotate;
		tween.m_Points = args.Contains("path") ? (Vector3[])args["path"] : new Vector3[] { Vector3.zero, (Vector3)args[rotate ? "rotation" : "position"] };
		tween.m_Began = args.Contains("path");
		tween.m_Time = Convert.ToSingle(args["time"]);
		tween.m_Delay = args.Contains("delay") ? Convert.ToSingle(args["delay"]) : 0f;
		tween.m_IsLocal = args.Contains("islocal") && (bool)args["islocal"];
		tween.m_EaseType = (EaseType)args["easetype"];
	}

	void Update()
	{
		m_Elapsed += Time.deltaTime;
		if (m_Elapsed < m_Delay) return;
		if (!m_Began)
		{
			m_Began = true;
			m_Points[0] = m_Rotate ? transform.localEulerAngles : m_IsLocal ? transform.localPosition : transform.position;
		}
		bool end = m_Elapsed >= m_Delay + m_Time - 0.0001f;
		float f = (end ? 1f : Ease((m_Elapsed - m_Delay) / m_Time)) * (m_Points.Length - 1);
		int i = Math.Min((int)f, m_Points.Length - 2);
		Vector3 v = Vector3.Lerp(m_Points[i], m_Points[i + 1], f - i);
		if (m_Rotate) transform.localEulerAngles = v;
		else if (m_IsLocal) transform.localPosition = v;
		else transform.position = v;
		if (end) Destroy(this);
	}

	float Ease(float t)
	{
		if (m_EaseType == EaseType.easeInOutQuad) return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
		return t < 0.5f ? (float)Math.Pow(2, 20 * t - 10) / 2f : 1f - (float)Math.Pow(2, 10 - 20 * t) / 2f;
	}
}
