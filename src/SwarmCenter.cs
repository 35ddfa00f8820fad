using UnityEngine;

public class SwarmCenter : MonoBehaviour {
	public float speed = 0;
	// Use this for initialization
	void Start () {
		// Random starting heading, 0 to 360 degrees about local Y.
		transform.Rotate (new Vector3 (0, Random.Range (0f, 360f), 0));
	}
	
	// Update is called once per frame
	void Update () {
		// speed is in degrees per second, so the spin ignores frame rate.
		transform.Rotate(new Vector3(0, speed * Time.deltaTime, 0));
	}
}
