/*
 * Any collision with this object triggers the shared ball-hit sound.
 */
using UnityEngine;

public class CollisionController : MonoBehaviour {

	void OnCollisionEnter(Collision collision) {
        BallAttachmentController.Instance.HitWall();
    }
}
