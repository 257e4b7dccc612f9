// Not part of Unity's API: Host plays the engine's part for the player and the tests. It keeps the
// scene table (name -> builder) and the loaded scene's objects, sends the engine's messages, steps
// one frame at a time and sets the input of a frame.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class Host {
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<Object> destroying = new List<Object>();
		internal static readonly List<string> drawn = new List<string>();
		internal static string pendingLoad;
		static bool building;

		public static IReadOnlyList<GameObject> Objects { get { return scene; } }

		// What OnGUI drew in the last frame.
		public static IReadOnlyList<string> Drawn { get { return drawn; } }

		public static IEnumerable<string> Prefs { get { return PlayerPrefs.Lines(); } }

		public static bool Quitted { get; private set; }

		static bool Mobile {
			get { return Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.WP8Player; }
		}

		public static void Setup(RuntimePlatform platform, int width, int height) {
			Application.platform = platform;
			Screen.width = width;
			Screen.height = height;
			Time.timeScale = 1;
			Time.time = Time.realtimeSinceStartup = 0;
			Quitted = false;
			pendingLoad = null;
		}

		// The project's settings: user layers from 8 on, and the virtual buttons.
		public static void Settings(string[] layers, params string[] buttons) {
			LayerMask.names.RemoveRange(8, LayerMask.names.Count - 8);
			LayerMask.names.AddRange(layers);
			Input.buttons.UnionWith(buttons);
		}

		// A template kept outside the scene: never found or updated, only copied by Instantiate.
		public static GameObject Prefab(string name) {
			var go = new GameObject(name) { prefab = true };
			scene.Remove(go);
			return go;
		}

		public static GameObject Find(string name) {
			return scene.Find(go => go.name == name);
		}

		public static void Load(string name) {
			if (!Scenes.TryGetValue(name, out Action build)) {
				Debug.Log("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject go in scene.ToArray()) {
				Remove(go);
			}
			Application.loadedLevelName = name;
			building = true;
			try {
				build();
			} finally {
				building = false;
			}
			foreach (GameObject go in scene.ToArray()) {
				Wake(go);
			}
		}

		// Sends Awake, OnEnable and OnDisable as the object's and its children's behaviours become
		// active or not.
		internal static void Wake(GameObject go) {
			if (building || go.prefab || go.destroyed) {
				return;
			}
			foreach (Component c in go.components.ToArray()) {
				if (c is Behaviour b) {
					bool active = go.activeInHierarchy;
					if (active && !b.awoken) {
						b.awoken = true;
						b.Call("Awake");
					}
					bool on = active && b.enabled && !b.IsDead;
					if (on != b.live) {
						b.live = on;
						b.Call(on ? "OnEnable" : "OnDisable");
					}
				}
			}
			foreach (Transform child in go.transform) {
				Wake(child.gameObject);
			}
		}

		internal static bool Send(GameObject go, string message, object arg = null) {
			bool received = false;
			foreach (Behaviour b in Live(go)) {
				received |= arg == null ? b.Call(message) : b.Call(message, arg);
			}
			return received;
		}

		static List<Behaviour> Live(GameObject only = null) {
			var list = new List<Behaviour>();
			foreach (GameObject go in (object)only == null ? scene.ToArray() : new[] { only }) {
				foreach (Component c in go.components) {
					if (c is Behaviour b && b.live) {
						list.Add(b);
					}
				}
			}
			return list;
		}

		// Sends the message to each active, enabled behaviour of the scene that is still so and
		// meets the condition.
		static void Broadcast(string message, Predicate<Behaviour> when) {
			foreach (Behaviour b in Live()) {
				if (b.live && when(b)) {
					b.Call(message);
				}
			}
		}

		static void Remove(GameObject go) {
			if (go.destroyed) {
				return;
			}
			foreach (Transform child in go.transform) {
				Remove(child.gameObject);
			}
			foreach (Component c in go.components) {
				Kill(c);
			}
			go.destroyed = true;
			go.transform.parent?.children.Remove(go.transform);
			scene.Remove(go);
		}

		static void Kill(Component c) {
			if (c is Behaviour b) {
				if (b.live) {
					b.live = false;
					b.Call("OnDisable");
				}
				if (b.awoken) {
					b.Call("OnDestroy");
				}
			}
			c.destroyed = true;
		}

		public static void Step(int frames = 1) {
			for (int i = 0; i < frames && !Quitted; i++) {
				Time.realtimeSinceStartup += 1f / 60;
				Time.deltaTime = Time.timeScale / 60;
				Time.time += Time.deltaTime;
				foreach (Behaviour b in Live()) {
					if (!b.started && b.live) {
						b.started = true;
						b.Call("Start");
					}
				}
				Physics2D.Step();
				if (Input.mouseDown && Camera.main != null) {
					Collider2D hit = Physics2D.OverlapPoint(Camera.main.ScreenToWorldPoint(Input.mousePosition));
					if (hit != null) {
						Send(hit.gameObject, "OnMouseDown");
					}
				}
				Broadcast("Update", b => b.started);
				drawn.Clear();
				Broadcast("OnGUI", b => b.started);
				Broadcast("OnPostRender", b => b.started && b.GetComponent<Camera>() != null);
				foreach (Object o in destroying.ToArray()) {
					if (o is GameObject go) {
						Remove(go);
					} else if (o is Component c && !c.destroyed) {
						Kill(c);
						c.gameObject.components.Remove(c);
					}
				}
				destroying.Clear();
				if (pendingLoad != null) {
					string name = pendingLoad;
					pendingLoad = null;
					Load(name);
				}
			}
		}

		// The mouse (and on a mobile platform a touch) goes down at a screen point for one frame and
		// up the next.
		public static void Click(Vector3 screenPoint) {
			Input.mousePosition = screenPoint;
			Input.mouseDown = Input.mouseHeld = true;
			Touch(TouchPhase.Began);
			Input.mouseDown = Input.mouseHeld = false;
			Input.mouseUp = true;
			Touch(TouchPhase.Ended);
			Input.mouseUp = false;
		}

		static void Touch(TouchPhase phase) {
			if (Mobile) {
				Input.touches.Add(new Touch { phase = phase, position = Input.mousePosition });
			}
			Step();
			Input.touches.Clear();
		}

		public static void Key(KeyCode key) {
			Input.keysDown.Add(key);
			Step();
			Input.keysDown.Clear();
		}

		// A virtual button held for one frame and released the next.
		public static void Button(string name) {
			Input.buttonsHeld.Add(name);
			Step();
			Input.buttonsHeld.Clear();
			Input.buttonsUp.Add(name);
			Step();
			Input.buttonsUp.Clear();
		}

		internal static void Quit() {
			Broadcast("OnApplicationQuit", b => true);
			PlayerPrefs.Save();
			Quitted = true;
		}
	}
}
