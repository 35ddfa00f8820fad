using UnityEngine;

public class GameController : MonoBehaviour {

	/// <summary>
	/// Empty component; it has no behaviour of its own.
	/// </summary>
	public GameController() {}
}
