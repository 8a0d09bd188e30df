// Stand-in for the Interpolate utility (Catmull-Rom paths), replacement for NewCatmullRom: yields the points of a path through the waypoints.
using System.Collections.Generic;
using UnityEngine;

public static class Interpolate
{
	/// The points of a Catmull-Rom path through points: the first point, then slices steps per
	/// segment, each segment ending exactly on the next waypoint. With loop the last segment runs
	/// back to the first point. The sequence ends.
	public static IEnumerable<Vector3> NewCatmullRom(Vector3[] points, int slices, bool loop)
	{
		if (points == null || points.Length == 0) yield break;
		int n = points.Length;
		yield return points[0];
		if (n == 1) yield break;
		if (slices < 1) slices = 1;
		int segments = loop ? n : n - 1;
		for (int s = 0; s < segments; s++)
		{
			Vector3 p0 = points[Index(s - 1, n, loop)];
			Vector3 p1 = points[Index(s, n, loop)];
			Vector3 p2 = points[Index(s + 1, n, loop)];
			Vector3 p3 = points[Index(s + 2, n, loop)];
			for (int i = 1; i < slices; i++)
			{
				yield return CatmullRom(p0, p1, p2, p3, (float)i / slices);
			}
			yield return p2;
		}
	}

	static int Index(int i, int n, bool loop)
	{
		if (loop) return ((i % n) + n) % n;
		return i < 0 ? 0 : (i >= n ? n - 1 : i);
	}

	static Vector3 CatmullRom(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float t)
	{
		float t2 = t * t;
		float t3 = t2 * t;
		return 0.5f * (2f * p1
			+ (p2 - p0) * t
			+ (2f * p0 - 5f * p1 + 4f * p2 - p3) * t2
			+ (3f * p1 - p0 - 3f * p2 + p3) * t3);
	}
}
