/*
 * At start, sets each legacy animation state's speed to _AnimationSpeed once.
 */
using UnityEngine;

public class AnimationSpeedController : MonoBehaviour {
	
	public float _AnimationSpeed = 1f;
	
	// Use this for initialization
	void Start () 
	{
		foreach (AnimationState state in animation)
		{
			state.speed = _AnimationSpeed;
		}
	}
}
