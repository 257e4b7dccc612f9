// Stand-in for Unity's input, time, screen, application, PlayerPrefs, Debug and LayerMask: static
// state that Host sets and advances for each frame.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {
	/// <summary>
	/// In Unity, GetMouseButton, GetMouseButtonDown and GetMouseButtonUp also report the right and
	/// middle buttons. In this stub only button 0 is tracked, so any other button always reads
	/// false.
	/// </summary>
	public enum KeyCode { A, S, Escape }

	public enum TouchPhase { Began, Moved, Ended, Canceled }

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input {
		internal static readonly HashSet<string> buttons = new HashSet<string>();
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static readonly HashSet<string> buttonsHeld = new HashSet<string>(), buttonsUp = new HashSet<string>();
		internal static readonly List<Touch> touches = new List<Touch>();
		internal static bool mouseDown, mouseHeld, mouseUp;

		public static Vector3 mousePosition { get; internal set; }

		public static int touchCount { get { return touches.Count; } }

		public static Touch GetTouch(int index) { return touches[index]; }

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }

		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }

		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }

		public static bool GetButton(string name) { return Defined(name) && buttonsHeld.Contains(name); }

		public static bool GetButtonUp(string name) { return Defined(name) && buttonsUp.Contains(name); }

		static bool Defined(string name) {
			if (!buttons.Contains(name)) {
				throw new ArgumentException("Input Button " + name + " is not setup.");
			}
			return true;
		}
	}

	public static class Time {
		public static float time { get; internal set; }

		public static float deltaTime { get; internal set; }

		public static float realtimeSinceStartup { get; internal set; }

		public static float timeScale { get; set; } = 1;
	}

	public static class Screen {
		public static int width { get; internal set; } = 800;

		public static int height { get; internal set; } = 480;
	}

	public enum RuntimePlatform { LinuxPlayer, IPhonePlayer, Android, WP8Player }

	public static class Application {
		public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.LinuxPlayer;

		public static string loadedLevelName { get; internal set; }

		public static void LoadLevel(string name) { Host.pendingLoad = name; }

		public static void Quit() { Host.Quit(); }
	}

	// Typed values kept in playerprefs.txt in the working directory, one "type key value" a line.
	public static class PlayerPrefs {
		const string FileName = "playerprefs.txt";
		static Dictionary<string, object> values;

		static Dictionary<string, object> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, object>();
					foreach (string line in File.Exists(FileName) ? File.ReadAllLines(FileName) : new string[0]) {
						string[] part = line.Split(' ', 3);
						if (part.Length == 3) {
							values[part[1]] = part[0] == "int" ? int.Parse(part[2]) : part[0] == "float" ? float.Parse(part[2], CultureInfo.InvariantCulture) : (object)part[2];
						}
					}
				}
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }

		public static float GetFloat(string key, float defaultValue = 0) { return Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }

		public static string GetString(string key, string defaultValue = "") { return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }

		public static void SetInt(string key, int value) { Values[key] = value; }

		public static void SetFloat(string key, float value) { Values[key] = value; }

		public static void SetString(string key, string value) { Values[key] = value; }

		public static bool HasKey(string key) { return Values.ContainsKey(key); }

		public static void DeleteAll() { Values.Clear(); }

		public static void Save() { File.WriteAllLines(FileName, Lines()); }

		internal static IEnumerable<string> Lines() {
			return Values.Select(p => (p.Value is int ? "int " : p.Value is float ? "float " : "string ") + p.Key + " " + Convert.ToString(p.Value, CultureInfo.InvariantCulture));
		}
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }

		/// <summary>
		/// This stub draws nothing. Unity draws the line in the editor's Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end) { }
	}

	public static class LayerMask {
		/// <summary>
		/// Only Unity's eight built-in layer slots are listed here. A user-defined layer name
		/// therefore gives -1 in this stub, while Unity gives its layer number.
		/// </summary>
		internal static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null };

		public static int NameToLayer(string layerName) { return names.IndexOf(layerName); }
	}
}
