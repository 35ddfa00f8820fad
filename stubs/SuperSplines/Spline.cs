// Stand-in for the SuperSplines spline: a path through the object's child transforms in order,
// measured by length, with t from 0 to 1; straight between points, facing along the path.
using System.Collections.Generic;
using UnityEngine;

public class Spline : MonoBehaviour {
	public Vector3 GetPositionOnSpline(float t) {
		Vector3 from, to;
		float along = Locate(t, out from, out to);
		return from + (to - from) * along;
	}

	public Quaternion GetOrientationOnSpline(float t) {
		Vector3 from, to;
		Locate(t, out from, out to);
		return Quaternion.LookRotation(to - from);
	}

	// The segment that holds t, and how far along it t lies (0..1).
	float Locate(float t, out Vector3 from, out Vector3 to) {
		var points = new List<Vector3>();
		foreach (var child in transform.children) points.Add(child.position);
		from = to = points.Count > 0 ? points[0] : transform.position;
		float total = 0;
		for (int i = 1; i < points.Count; i++) total += Vector3.Distance(points[i - 1], points[i]);
		float left = Mathf.Clamp(t, 0, 1) * total;
		for (int i = 1; i < points.Count; i++) {
			from = points[i - 1];
			to = points[i];
			float length = Vector3.Distance(from, to);
			if (left <= length || i == points.Count - 1) return length > 0 ? Mathf.Clamp(left / length, 0, 1) : 0;
			left -= length;
		}
		return 0;
	}
}
