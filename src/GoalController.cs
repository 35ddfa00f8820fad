/*
 * Reports any collider entering this trigger to the course controller as holed.
 */
using UnityEngine;

public class GoalController : MonoBehaviour {

	void OnTriggerEnter(Collider other) {		
		CourseController.Instance.IsInGoal();
	}
		  
}
