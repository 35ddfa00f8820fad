// Stand-in for the engine's (UnityEngine) runtime services: time, prefs kept in memory for the
// process, render settings, the application (URLs and levels are log lines), the log, attributes.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class Time {
		static double _Time;
		public static float time { get { return (float)_Time; } }
		public static float deltaTime { get; private set; }
		public static float timeScale = 1;

		internal static void Advance(float step) { deltaTime = step * timeScale; _Time += deltaTime; }
		internal static void Reset() { _Time = 0; deltaTime = 0; timeScale = 1; }
	}

	public static class PlayerPrefs {
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue = 0) { return ints.TryGetValue(key, out int v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static bool HasKey(string key) { return ints.ContainsKey(key); }
		public static void Save() { }
	}

	public static class RenderSettings {
		public static float fogDensity;
	}

	/// <summary>No browser and no scene files here: both are written to the log.</summary>
	public static class Application {
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
		public static void LoadLevel(int index) { Debug.Log("LoadLevel " + index); }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	/// <summary>Draws nothing: there is no editor view.</summary>
	public static class Gizmos {
		public static void DrawRay(Vector3 from, Vector3 direction) { }
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		public RequireComponent(Type type) { }
	}

	public class AddComponentMenu : Attribute {
		public AddComponentMenu(string menuName) { }
	}
}
