using UnityEngine;

public class ArrowController : MonoBehaviour {
	
	private Transform _Transform;
	private Transform _AttachmentTransform;
	
	// Use this for initialization
	void Start () {
		_Transform = transform;
		_AttachmentTransform = BallAttachmentController.Instance._Transform;
	}
	
	// Update is called once per frame
	void LateUpdate () {
		// Sits on the ball but faces where the rig aims.
		_Transform.position = BallAttachmentController.Instance._BallTransform.position;
		_Transform.rotation = _AttachmentTransform.rotation;
	}
}
