/*
 * Each frame, casts toward the ball from this object, for up to DistanceToPlayer units against the
 * _Walls layers, and sets the material alpha of every rendered wall hit to 0.8. Gizmos draw the
 * same ray.
 */
using UnityEngine;

public class ClearSight : MonoBehaviour {
	
	public LayerMask _Walls;
	public float DistanceToPlayer = 5.0f;
	void Update () {
		
		
		Vector3 direction;
    	RaycastHit[] hits;

    	direction = BallAttachmentController.Instance._BallTransform.position - transform.position;
    	direction.Normalize();

    	hits = Physics.RaycastAll(transform.position, direction, DistanceToPlayer, _Walls.value);
			
	    foreach(RaycastHit hit in hits)
	    {
			if (hit.collider.renderer == null) continue;
			
            // Reading renderer.material gives that renderer its own material instance, so other
            // objects sharing the asset keep their colour.
            Color c = hit.collider.renderer.material.color;
			c.a = 0.8f;
            hit.collider.renderer.material.color = c;
		}
	}
	
	void OnDrawGizmos()
	{
		// In the editor outside play mode Awake has not run, so there is no ball yet.
		if (BallAttachmentController.Instance == null) return;
		Vector3 direction = BallAttachmentController.Instance._BallTransform.position - transform.position;
		direction.Normalize();
		Gizmos.DrawRay(transform.position, direction * DistanceToPlayer);
	}
}
