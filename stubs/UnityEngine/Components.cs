// Stand-in for the engine's (UnityEngine) audio, camera, rendering, mesh and animation components:
// they hold their values; audio plays for the clip's length and says so in the log.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class AudioClip : Object {
		public float length;
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	/// <summary>Plays on the unscaled frame clock, so a paused game's music plays on.</summary>
	public class AudioSource : Behaviour {
		public float volume = 1;
		public AudioClip clip;
		float _Until;

		static float Clock { get { return Driver.frame * Driver.Step; } }
		public bool isPlaying { get { return Clock < _Until - 1e-4f; } }
		public void Play() { Sound(clip); }
		public void PlayOneShot(AudioClip clip) { Sound(clip); }

		void Sound(AudioClip clip) {
			_Until = Math.Max(_Until, Clock + clip.length);
			Debug.Log(gameObject.name + " plays " + clip.name);
		}
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public class Camera : Behaviour {
		public float nearClipPlane = 0.3f;
	}

	public class Texture : Object {
		public int width, height;
	}

	public class Texture2D : Texture {
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	/// <summary>Holds the main texture's offset and scale; other texture names are not kept.</summary>
	public class Material : Object {
		public Color color = Color.white;
		public Vector2 mainTextureOffset, mainTextureScale = Vector2.one;
		public void SetTextureOffset(string name, Vector2 offset) { if (name == "_MainTex") mainTextureOffset = offset; }
		public void SetTextureScale(string name, Vector2 scale) { if (name == "_MainTex") mainTextureScale = scale; }
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material();
	}

	public class MeshRenderer : Renderer {
	}

	public class Mesh : Object {
		public Vector3[] vertices = new Vector3[0];

		/// <summary>Each instance's vertices placed by its matrix, one after another; empty ones skipped.</summary>
		public void CombineMeshes(CombineInstance[] combine) {
			var all = new List<Vector3>();
			foreach (var c in combine)
				if (c.mesh != null)
					foreach (var v in c.mesh.vertices) all.Add(c.transform.MultiplyPoint3x4(v));
			vertices = all.ToArray();
		}
	}

	public struct CombineInstance {
		public Mesh mesh;
		public Matrix4x4 transform;
	}

	public class MeshFilter : Component {
		public Mesh mesh;
		public Mesh sharedMesh { get { return mesh; } set { mesh = value; } }
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public class AnimationState {
		public string name;
		public float speed = 1;
	}

	/// <summary>Enumerates its states; the host adds them by name.</summary>
	public class Animation : Behaviour, IEnumerable {
		readonly List<AnimationState> _States = new List<AnimationState>();
		public void AddClip(string name) { _States.Add(new AnimationState { name = name }); }
		public IEnumerator GetEnumerator() { return _States.GetEnumerator(); }
	}
}
