using UnityEngine;

/// <summary>
/// One hole of the course: where the ball is placed and where the cup is.
/// </summary>
public class HoleController : MonoBehaviour {
	
	public Transform _Start;
	public Transform _End;
}
