/*
 * When anything enters this trigger, the ball is hidden for one second, then reappears at
 * _ExitTransform moving 10 units per second along its forward axis.
 */
using UnityEngine;
using System.Collections;

public class ChuteController : MonoBehaviour {
	
	public Transform _ExitTransform;
	
	void OnTriggerEnter (Collider other) {
		StartCoroutine(BallInChute());
	}
	
	IEnumerator BallInChute () {
		BallAttachmentController.Instance.PlayGoalInHoleAudio();
		BallAttachmentController.Instance.ResetBall();
		
		// keep ball out for 1 second
		BallAttachmentController.Instance._BallTransform.gameObject.SetActive(false);
		// Resets the course's idle timer to zero as the ball disappears.
		CourseController.Instance._IdleTimer = 0f;
		
		yield return new WaitForSeconds(1f);
		
		// shot ball out of top
		BallAttachmentController.Instance._BallTransform.gameObject.SetActive(true);
		BallAttachmentController.Instance._BallTransform.position = _ExitTransform.position;
		BallAttachmentController.Instance._BallRigidBody.velocity = _ExitTransform.forward * 10f;
		
	}
}
