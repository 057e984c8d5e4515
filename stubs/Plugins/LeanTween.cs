// Stand-in for LeanTween (tween library), written from this project's calls: moveSplineLocal only.
// The object moves along a Catmull-Rom spline through the points (the first and last are only
// control points) over the given time, driven by a component's Update on the simulated clock.
using UnityEngine;

public static class LeanTween
{
	public static void moveSplineLocal(GameObject gameObject, Vector3[] points, float time)
	{
		LeanTweenSplineMove move = gameObject.GetComponent<LeanTweenSplineMove>();
		if (move == null) move = gameObject.AddComponent<LeanTweenSplineMove>();
		move.Begin((Vector3[])points.Clone(), time);
	}
}

/// <summary>
/// Moves its object's localPosition along the spline; removes itself at the end.
/// </summary>
public class LeanTweenSplineMove : MonoBehaviour
{
	Vector3[] m_Points;
	float m_Time;
	float m_Passed;

	public void Begin(Vector3[] points, float time)
	{
		m_Points = points;
		m_Time = time;
		m_Passed = 0;
		transform.localPosition = m_Points[1];
	}

	void Update()
	{
		if (m_Points == null) return;
		m_Passed += Time.deltaTime;
		float u = m_Time > 0 ? Mathf.Clamp01(m_Passed / m_Time) : 1f;
		transform.localPosition = PointAt(u);
		if (u >= 1f)
		{
			m_Points = null;
			Destroy(this);
		}
	}

	Vector3 PointAt(float u)
	{
		int segments = m_Points.Length - 3;
		float s = u * segments;
		int i = Mathf.Min((int)s, segments - 1);
		float t = s - i;
		Vector3 p0 = m_Points[i], p1 = m_Points[i + 1], p2 = m_Points[i + 2], p3 = m_Points[i + 3];
		return 0.5f * ((2f * p1) + (p2 - p0) * t + (2f * p0 - 5f * p1 + 4f * p2 - p3) * (t * t) + (3f * p1 - p0 - 3f * p2 + p3) * (t * t * t));
	}
}
