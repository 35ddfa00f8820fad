// Stand-in for TouchScript's drag gesture: a drag fed to it sets DeltaMove and sends
// OnDrag(gesture) to its GameObject.
using UnityEngine;

namespace TouchScript.Gestures {
	public class DragGesture : MonoBehaviour {
		public Vector3 DeltaMove { get; private set; }

		public void Drag(Vector3 deltaMove) {
			DeltaMove = deltaMove;
			gameObject.SendMessage("OnDrag", this);
		}
	}
}
