using UnityEngine;

/// <summary>
/// Sits on the rig's camera; while it shakes, the camera is not turned to the ball and drags are
/// ignored.
/// </summary>
public class CameraShake : MonoBehaviour {
	
	public bool Shaking;
	
	public void StopShake() {
		Shaking = false;
	}
}
