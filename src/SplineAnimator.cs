/*
 * Moves the object along a spline each frame: time advances by speed, time plus offset is wrapped
 * into 0–1 by the wrap mode, and the spline's position and orientation are sampled there.
 */
using UnityEngine;

[AddComponentMenu("SuperSplines/Animation/Regular Animator")]
public class SplineAnimator : MonoBehaviour
{
	public Spline spline;
	public float offSet;
	public float passedTime;
	public WrapMode wrapMode = WrapMode.Once;
	public float speed = 1;
	
	void Update ()
	{
		passedTime += Time.deltaTime * speed;
		// Example: passedTime 0.9 plus offSet 0.25 gives 1.15, which Loop wraps to 0.15, PingPong
		// folds back to 0.85, and Once clamps to 1.
		float wrappedValue = WrapValue (passedTime + offSet, 0, 1, wrapMode);
		
		transform.position = spline.GetPositionOnSpline (wrappedValue);
		Quaternion rot = spline.GetOrientationOnSpline (wrappedValue);
		rot.x = 0;
		rot.z = 0;
		transform.rotation = rot;
	}

	float WrapValue (float v, float start, float end, WrapMode wMode)
	{
		switch (wMode) {
		case WrapMode.Default:
		case WrapMode.Loop:
			return Mathf.Repeat (v, end - start) + start;
		case WrapMode.PingPong:
			return Mathf.PingPong (v, end - start) + start;
		case WrapMode.Once:
		case WrapMode.ClampForever:
			return Mathf.Clamp (v, start, end);
		default:
			return v;
		}
	}
}
