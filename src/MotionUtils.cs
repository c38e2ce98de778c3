using UnityEngine;

public static class MotionUtils
{
	/// <summary>count points, evenly spaced in t from start to end, of the cubic Bezier curve p0..p3.</summary>
	public static Vector3[] GetBezierCubic(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, int count)
	{
		Vector3[] points = new Vector3[count];
		for (int i = 0; i < count; i++)
		{
			float t = (float)i / (count - 1);
			float u = 1f - t;
			points[i] = u * u * u * p0 + 3f * u * u * t * p1 + 3f * u * t * t * p2 + t * t * t * p3;
		}
		return points;
	}
}
