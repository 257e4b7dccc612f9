// Stand-in for Unity's rendering, animation, text, IMGUI and audio components (Camera, Animator,
// Renderer, Material, ParticleSystem, LineRenderer, TextMesh, GUIText, GUI, AudioSource, ...):
// they keep the state the scripts give them and draw or play nothing; GUI records what it would
// draw, audio prints what it would play.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3 }

	// Orthographic, looking along +z, with its view 2 * orthographicSize world units high.
	public class Camera : Behaviour {
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
		/// <summary>
		/// Defaults to 2.4 here; Unity's default is 5.
		/// </summary>
		public float orthographicSize = 2.4f;

		public static Camera main {
			get { return Host.scene.Find(go => go.tag == "MainCamera" && go.activeInHierarchy && go.GetComponent<Camera>() != null && go.GetComponent<Camera>().enabled)?.GetComponent<Camera>(); }
		}

		public static Camera mainCamera { get { return main; } }

		float PixelsPerUnit { get { return Screen.height / (2 * orthographicSize); } }

		public Vector3 WorldToScreenPoint(Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) * PixelsPerUnit + Screen.width / 2f, (p.y - c.y) * PixelsPerUnit + Screen.height / 2f, p.z - c.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3((p.x - Screen.width / 2f) / PixelsPerUnit + c.x, (p.y - Screen.height / 2f) / PixelsPerUnit + c.y, p.z + c.z);
		}

		public Ray ScreenPointToRay(Vector3 p) {
			return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), Vector3.forward);
		}
	}

	// Keeps its parameters' values; plays no clip.
	public class Animator : Behaviour {
		public Dictionary<string, object> parameters = new Dictionary<string, object>();

		/// <summary>
		/// Stays true until ResetTrigger is called, whereas Unity clears a trigger once a
		/// transition consumes it.
		/// </summary>
		public void SetTrigger(string name) { parameters[name] = true; }

		public void ResetTrigger(string name) { parameters[name] = false; }

		public void SetBool(string name, bool value) { parameters[name] = value; }

		public void SetInteger(string name, int value) { parameters[name] = value; }

		public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && v is bool b && b; }

		public int GetInteger(string name) { return parameters.TryGetValue(name, out object v) && v is int i ? i : 0; }
	}

	public class Material {
		readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public void SetFloat(string name, float value) { values[name] = value; }

		public float GetFloat(string name) { return values.TryGetValue(name, out object v) && v is float f ? f : 0; }

		public void SetVector(string name, Vector4 value) { values[name] = value; }

		public Vector4 GetVector(string name) { return values.TryGetValue(name, out object v) && v is Vector4 f ? f : new Vector4(); }

		public override string ToString() { return string.Join(", ", values.Select(p => p.Key + " " + p.Value)); }
	}

	public class Renderer : Component {
		public Material material = new Material();
	}

	public class LineRenderer : Renderer {
		public Vector3[] positions = new Vector3[0];
		public float startWidth, endWidth;
		public Color startColor, endColor;

		public void SetVertexCount(int count) { Array.Resize(ref positions, count); }

		public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }

		public void SetColors(Color start, Color end) { startColor = start; endColor = end; }

		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
	}

	// Holds the particles the scene gives it; nothing moves them.
	public class ParticleSystem : Component {
		public struct Particle {
			public Vector3 position;
		}

		Particle[] particles = new Particle[0];

		public int particleCount { get { return particles.Length; } }

		public int GetParticles(Particle[] into) {
			int n = Math.Min(into.Length, particles.Length);
			Array.Copy(particles, into, n);
			return n;
		}

		public void SetParticles(Particle[] from, int size) { particles = from.Take(size).ToArray(); }
	}

	public class TextMesh : Component {
		public string text = "";
	}

	public class GUIText : Behaviour {
		public string text = "";
	}

	public class Texture : Object {
	}

	public class GUISkin : Object {
	}

	public class GUIStyle {
	}

	// Records what OnGUI draws in a frame (Host.Drawn).
	public static class GUI {
		public static GUISkin skin;

		public static void Box(Rect position, string text, GUIStyle style) { Host.drawn.Add("Box " + position + " \"" + text + "\""); }

		public static void DrawTexture(Rect position, Texture image) { Host.drawn.Add("DrawTexture " + position + " " + image?.name); }
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;

		public void Play() { Debug.Log("AudioSource plays " + clip?.name); }

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Debug.Log("AudioSource plays " + clip?.name + " at " + position); }
	}

	public class RequireComponent : Attribute {
		/// <summary>
		/// The type is dropped here. Unity adds the required component when a component carrying
		/// this attribute is added.
		/// </summary>
		public RequireComponent(Type type) { }
	}

	public class ExecuteInEditMode : Attribute {
	}
}
