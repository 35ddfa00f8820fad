// Stand-in for the engine (UnityEngine): game objects, components, scripts and transforms, with
// lifecycle messages found by name. Not the engine; only what the game's scripts call.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public string name;

		/// <summary>
		/// Only a null reference converts to false in this stub; in Unity a destroyed object also
		/// converts to false.
		/// </summary>
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null); }

		/// <summary>The components of type T on objects active in the hierarchy.</summary>
		public static T[] FindObjectsOfType<T>() where T : Component {
			var found = new List<T>();
			foreach (var go in Driver.objects)
				foreach (var c in go.components)
					if (c is T t && go.activeInHierarchy) found.Add(t);
			return found.ToArray();
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		bool _ActiveSelf = true;
		public int layer;

		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
			Driver.objects.Add(this);
		}

		/// <summary>The first object of that name, inactive ones too (unlike the engine).</summary>
		public static GameObject Find(string name) {
			return Driver.objects.Find(go => go.name == name);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return (Transform)components[0]; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public bool activeSelf { get { return _ActiveSelf; } }
		public bool activeInHierarchy {
			get { return _ActiveSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public bool active { get { return _ActiveSelf; } set { SetActive(value); } }

		public void SetActive(bool value) {
			if (_ActiveSelf == value) return;
			_ActiveSelf = value;
			// Deactivating sends no OnDisable to the scripts here, unlike Unity, which calls
			// OnDisable on each enabled script when its object leaves the hierarchy.
			if (value && Driver.loaded && activeInHierarchy) Driver.Activate(this);
		}

		public T GetComponent<T>() where T : Component {
			foreach (var c in components) if (c is T t) return t;
			return null;
		}

		public T AddComponent<T>() where T : Component, new() {
			var c = new T();
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour m && Driver.loaded && activeInHierarchy) Driver.Wake(m);
			return c;
		}

		/// <summary>Calls the named method on every script of this object that has one.</summary>
		public void SendMessage(string methodName, object value = null) {
			if (!Send(methodName, value)) Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		internal bool Send(string methodName, object value) {
			bool received = false;
			foreach (var c in components.ToArray())
				if (c is MonoBehaviour m) received |= Driver.Call(m, methodName, value);
			return received;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		public T GetComponentInChildren<T>() where T : Component {
			var all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : null;
		}

		/// <summary>This object's and its descendants' components of type T, active ones only.</summary>
		public T[] GetComponentsInChildren<T>() where T : Component {
			var found = new List<T>();
			Collect(transform, found);
			return found.ToArray();
		}

		static void Collect<T>(Transform t, List<T> found) where T : Component {
			if (!t.gameObject.activeInHierarchy) return;
			foreach (var c in t.gameObject.components) if (c is T x) found.Add(x);
			foreach (var child in t.children) Collect(child, found);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		/// <summary>Runs the routine to its first yield now; the driver resumes it each frame.</summary>
		public void StartCoroutine(IEnumerator routine) { Driver.StartCoroutine(this, routine); }
	}

	/// <summary>Position and rotation relative to a parent; no scale.</summary>
	public class Transform : Component {
		Transform _Parent;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		Quaternion _LocalRotation = Quaternion.identity;

		/// <summary>Setting the parent keeps the local position and rotation.</summary>
		public Transform parent {
			get { return _Parent; }
			set {
				// Because only the local values are kept, a reparented object can jump in world
				// space; Unity's parent setter instead keeps the world position and rotation.
				if (_Parent != null) _Parent.children.Remove(this);
				_Parent = value;
				if (value != null) value.children.Add(this);
			}
		}
		public Transform root { get { return _Parent == null ? this : _Parent.root; } }

		public Quaternion localRotation {
			get { return _LocalRotation; }
			set { _LocalRotation = value.Normalized(); }
		}
		public Vector3 position {
			get { return _Parent == null ? localPosition : _Parent.position + _Parent.rotation * localPosition; }
			set { localPosition = _Parent == null ? value : Quaternion.Inverse(_Parent.rotation) * (value - _Parent.position); }
		}
		public Quaternion rotation {
			get { return _Parent == null ? _LocalRotation : _Parent.rotation * _LocalRotation; }
			set { localRotation = _Parent == null ? value : Quaternion.Inverse(_Parent.rotation) * value; }
		}
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Matrix4x4 localToWorldMatrix { get { return new Matrix4x4(position, rotation); } }

		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 target) { rotation = Quaternion.LookRotation(target - position); }
		public void Rotate(float x, float y, float z) { rotation = rotation * Quaternion.Euler(x, y, z); }
		public void Rotate(Vector3 eulerAngles) { Rotate(eulerAngles.x, eulerAngles.y, eulerAngles.z); }
	}
}
