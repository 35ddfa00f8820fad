// The host's part, not an engine member: holds the one world of the engine stand-in, wakes its
// scripts, and runs its frames (Start, physics, Update, coroutines, LateUpdate) at a fixed step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Driver {
		public const float Step = 0.02f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static bool loaded;
		internal static int frame;
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public double until;
		}

		/// <summary>A fresh world: no objects, time 0, timeScale 1, prefs and volume reset.</summary>
		public static void Begin() {
			objects.Clear();
			routines.Clear();
			loaded = false;
			frame = 0;
			Time.Reset();
			PlayerPrefs.ints.Clear();
			AudioListener.volume = 1;
			RenderSettings.fogDensity = 0;
			AdmobAdLib.AdmobAd.Reset();
			GoogleUniversalAnalytics.Instance = new GoogleUniversalAnalytics();
			MoreGamersListener.m_bannerTexture = null;
			MoreGamersListener.m_URLToOpen = null;
		}

		/// <summary>The scene is loaded: every script active in the hierarchy gets Awake and OnEnable.</summary>
		public static void Load() {
			loaded = true;
			foreach (var go in objects.ToArray())
				if (go.activeInHierarchy)
					foreach (var c in go.components.ToArray()) if (c is MonoBehaviour m) Wake(m);
		}

		public static void Run(float seconds) {
			for (int i = (int)Math.Round(seconds / Step); i > 0; i--) Frame();
		}

		public static void Frame() {
			frame++;
			Time.Advance(Step);
			var all = new List<MonoBehaviour>();
			foreach (var go in objects.ToArray())
				foreach (var c in go.components) if (c is MonoBehaviour m) all.Add(m);
			foreach (var m in all)
				if (!m.started && Live(m)) { m.started = true; Call(m, "Start"); }
			Physics.Step(Time.deltaTime);
			foreach (var m in all) if (m.started && Live(m)) Call(m, "Update");
			foreach (var r in routines.ToArray()) {
				if (!r.owner.gameObject.activeInHierarchy) routines.Remove(r);
				else if (r.frame < frame && Time.time >= r.until - 1e-4 && !Advance(r)) routines.Remove(r);
			}
			foreach (var m in all) if (m.started && Live(m)) Call(m, "LateUpdate");
		}

		static bool Live(MonoBehaviour m) { return m.enabled && m.gameObject.activeInHierarchy; }

		internal static void Activate(GameObject go) {
			foreach (var c in go.components.ToArray()) if (c is MonoBehaviour m) Wake(m);
			foreach (var child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf) Activate(child.gameObject);
		}

		internal static void Wake(MonoBehaviour m) {
			if (!m.awoken) { m.awoken = true; Call(m, "Awake"); }
			if (m.enabled) Call(m, "OnEnable");
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) {
			var r = new Routine { owner = owner, body = body };
			if (Advance(r)) routines.Add(r);
		}

		// Runs to the next yield: null waits a frame, WaitForSeconds that much game time.
		static bool Advance(Routine r) {
			if (!r.body.MoveNext()) return false;
			r.frame = frame;
			r.until = r.body.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
			return true;
		}

		/// <summary>Calls the script's method of that name, private ones too; false if it has none.</summary>
		internal static bool Call(MonoBehaviour m, string name, object arg = null) {
			var key = (m.GetType(), name);
			if (!methods.TryGetValue(key, out var method))
				methods[key] = method = key.Item1.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) return false;
			var args = method.GetParameters().Length == 0 ? null : new[] { arg };
			method.Invoke(m, BindingFlags.DoNotWrapExceptions, null, args, null);
			return true;
		}
	}
}
