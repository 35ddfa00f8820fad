using UnityEngine;

public class GoalController : MonoBehaviour {

	/// <summary>
	/// Any collider entering the trigger counts as holing the ball.
	/// </summary>
	public GoalController() {}

	void OnTriggerEnter(Collider other) {		
		CourseController.Instance.IsInGoal();
	}
		  
}
