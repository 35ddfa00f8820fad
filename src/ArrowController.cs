using UnityEngine;

public class ArrowController : MonoBehaviour {
	
	private Transform _Transform;
	private Transform _BallTransform;
	
	// Use this for initialization
	void Start () {
		_Transform = transform;
		// This caches the rig's own transform, not the ball's.
		_BallTransform = BallAttachmentController.Instance._Transform;
	}
	
	// Update is called once per frame
	void LateUpdate () {
		// Sits on the ball but faces where the rig aims.
		_Transform.position = BallAttachmentController.Instance._BallTransform.position;
		Quaternion q = _BallTransform.rotation;
		_Transform.rotation = q;
	}
}
