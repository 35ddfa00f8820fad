// Stand-in for the engine's (UnityEngine) physics: axis-aligned boxes, rigidbodies that move by
// their velocity and slow by their drag (no gravity), triggers, collisions and raycasts.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Collider : Component {
		public bool isTrigger;
	}

	/// <summary>A box of this size around the object's position, not turned with it.</summary>
	public class BoxCollider : Collider {
		public Vector3 size = new Vector3(1, 1, 1);
		internal Vector3 min { get { return transform.position - size / 2; } }
		internal Vector3 max { get { return transform.position + size / 2; } }
	}

	public enum ForceMode { Impulse }

	public class Rigidbody : Component {
		public float drag;
		public Vector3 velocity, angularVelocity;
		bool _IsKinematic;
		internal readonly List<Collider> triggers = new List<Collider>();

		/// <summary>A kinematic body is not moved by the physics step, and keeps no speed.</summary>
		public bool isKinematic {
			get { return _IsKinematic; }
			set { _IsKinematic = value; if (value) velocity = angularVelocity = Vector3.zero; }
		}

		/// <summary>A body of mass 1: the impulse is added to the velocity.</summary>
		public void AddForce(Vector3 force, ForceMode mode) { velocity += force; }
	}

	public class Collision {
		public Collider collider;
	}

	public struct LayerMask {
		public int value;
		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
	}

	public struct RaycastHit {
		public Vector3 point;
		public float distance;
		public Collider collider;
	}

	public static class Physics {
		internal static void Step(float dt) {
			var boxes = Object.FindObjectsOfType<BoxCollider>();
			foreach (var box in boxes) {
				var body = box.GetComponent<Rigidbody>();
				if (body == null || body.isKinematic) continue;
				body.transform.position += body.velocity * dt;
				body.velocity *= Math.Max(0, 1 - body.drag * dt);
				foreach (var other in boxes) {
					if (other == box || !box.gameObject.activeInHierarchy) continue;
					float push = 0;
					int axis = -1;
					for (int i = 0; i < 3; i++) {
						float back = box.max[i] - other.min[i], on = other.max[i] - box.min[i];
						if (back <= 0 || on <= 0) { axis = -1; break; }
						float d = back < on ? -back : on;
						if (axis < 0 || Math.Abs(d) < Math.Abs(push)) { axis = i; push = d; }
					}
					if (axis < 0) { body.triggers.Remove(other); continue; }
					if (other.isTrigger) {
						if (body.triggers.Contains(other)) continue;
						body.triggers.Add(other);
						other.gameObject.Send("OnTriggerEnter", box);
						continue;
					}
					// Out of the box along the shortest way, with that part of the velocity reversed.
					body.transform.position += Axis(axis) * push;
					if (body.velocity[axis] * push < 0) body.velocity -= Axis(axis) * (2 * body.velocity[axis]);
					box.gameObject.Send("OnCollisionEnter", new Collision { collider = other });
					other.gameObject.Send("OnCollisionEnter", new Collision { collider = box });
				}
			}
		}

		static Vector3 Axis(int i) { return new Vector3(i == 0 ? 1 : 0, i == 1 ? 1 : 0, i == 2 ? 1 : 0); }

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance = float.PositiveInfinity, int layerMask = ~4) {
			var hits = RaycastAll(origin, direction, distance, layerMask);
			hitInfo = default;
			foreach (var hit in hits) if (hitInfo.collider == null || hit.distance < hitInfo.distance) hitInfo = hit;
			return hits.Length > 0;
		}

		/// <summary>Every active box in the layer mask that the ray enters within the distance.</summary>
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float distance, int layerMask) {
			var hits = new List<RaycastHit>();
			Vector3 d = direction.normalized;
			foreach (var box in Object.FindObjectsOfType<BoxCollider>()) {
				if ((layerMask & (1 << box.gameObject.layer)) == 0) continue;
				float near = float.NegativeInfinity, far = float.PositiveInfinity;
				for (int i = 0; i < 3 && near <= far; i++) {
					if (d[i] == 0) {
						if (origin[i] < box.min[i] || origin[i] > box.max[i]) near = float.PositiveInfinity;
						continue;
					}
					float a = (box.min[i] - origin[i]) / d[i], b = (box.max[i] - origin[i]) / d[i];
					near = Math.Max(near, Math.Min(a, b));
					far = Math.Min(far, Math.Max(a, b));
				}
				if (near <= far && near >= 0 && near <= distance)
					hits.Add(new RaycastHit { point = origin + d * near, distance = near, collider = box });
			}
			return hits.ToArray();
		}
	}
}
