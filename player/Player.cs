/*
 * Parses the command line into a platform, a screen size and a scene, sets up Host, loads the
 * scene and steps one frame so that its behaviours have had Awake, OnEnable and Start before any
 * input arrives. Each stdin line then goes to Run until the input ends or Host reports it quitted.
 * Run splits a line into words, echoes it, and turns the first word into a Host input call, a
 * reflection edit of a scene object, or a dump of scene state. Any exception becomes a "cannot do
 * that" line, so one bad command does not end the session. Wait steps 60 frames per second of game
 * time and, with RealTime set, sleeps to keep pace with the wall clock.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;

// Plays Unity's part: loads a scene and runs the commands read from stdin, one a line (README.md).
public static class Player {
	// Whether "wait" keeps to the wall clock; the tests run their frames at once.
	public static bool RealTime;

	/// <summary>
	/// "--platform X" and "--screen WxH" each consume the next word, and any other word becomes the
	/// scene name, so the last such word wins. For example, "--screen 1024x600 StartMenu" gives
	/// width 1024, height 600 and scene StartMenu.
	/// </summary>
	public static void Main(string[] args) {
		RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		int width = 800, height = 480;
		string scene = "Scorp_Cave";
		for (int i = 0; i < args.Length; i++) {
			if (args[i] == "--platform") {
				platform = Enum.Parse<RuntimePlatform>(args[++i]);
			} else if (args[i] == "--screen") {
				string[] size = args[++i].Split('x');
				width = int.Parse(size[0]);
				height = int.Parse(size[1]);
			} else {
				scene = args[i];
			}
		}
		// Main sets this flag. A caller of Run that never sets it leaves it false, so Wait runs
		// its frames without sleeping.
		RealTime = true;
		Host.Setup(platform, width, height);
		Scenes.Register();
		Host.Load(scene);
		Host.Step();
		string line;
		// Quitted is tested before reading, so no further line is read once a quit has happened,
		// whether from the "quit" command or from a game script.
		while (!Host.Quitted && (line = Console.ReadLine()) != null) {
			Run(line);
		}
		// Reaching the end of input without a quit still quits the application, so a session that
		// lacks a final "quit" ends the same way.
		if (!Host.Quitted) {
			Application.Quit();
		}
	}

	public static void Run(string line) {
		// Runs of spaces collapse, and a blank line is ignored without being echoed.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) {
			return;
		}
		Console.WriteLine("> " + line);
		try {
			switch (w[0]) {
			case "wait":
				Wait(Number(w[1]));
				break;
			case "click":
				// With exactly three words and a numeric second word, the two numbers are screen
				// coordinates. Otherwise the words after "click" name an object, and its world
				// position is projected through the main camera. On an 800x480 screen, "click 400
				// 240" hits the centre, and "click HuntBtn" hits where HuntBtn appears.
				Host.Click(w.Length == 3 && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float x) ? new Vector3(x, Number(w[2]), 0) : Camera.main.WorldToScreenPoint(Get(w, 0).transform.position));
				break;
			case "key":
				Host.Key(Enum.Parse<KeyCode>(w[1]));
				break;
			case "button":
				Host.Button(w[1]);
				break;
			case "move":
				// The last two words are world x and y, and the words before them name the object;
				// z is kept. For example, "move Scorpion 2 -1.5" puts Scorpion at (2, -1.5, its
				// old z).
				Transform t = Get(w, 2).transform;
				t.position = new Vector3(Number(w[^2]), Number(w[^1]), t.position.z);
				break;
			case "send":
				// The last word is the message, and the words between it and "send" name the
				// object.
				Get(w, 1).SendMessage(w[^1]);
				break;
			case "set":
				// The second-to-last word is Component.field and the last word is the value: an
				// enum name for enum fields, otherwise converted with the invariant culture.
				// GetField without flags finds only public fields, so properties and private
				// fields cannot be set this way.
				string[] member = w[^2].Split('.');
				Component c = Get(w, 2).GetComponent(member[0]);
				FieldInfo f = c.GetType().GetField(member[1]);
				f.SetValue(c, f.FieldType.IsEnum ? Enum.Parse(f.FieldType, w[^1]) : Convert.ChangeType(w[^1], f.FieldType, CultureInfo.InvariantCulture));
				break;
			case "show":
				Show(Get(w, 0));
				break;
			case "gui":
				Print(Host.Drawn);
				break;
			case "list":
				// Prefabs never appear here, because Host.Prefab keeps them out of the scene list.
				Print(Host.Objects.Select(go => go.name + (go.activeInHierarchy ? "" : " (inactive)") + " " + go.transform.position));
				break;
			case "prefs":
				Print(Host.Prefs);
				break;
			case "load":
				// Host carries out a pending load at the end of a frame and sends Start at the
				// beginning of the next, so two steps leave the new scene started.
				Application.LoadLevel(w[1]);
				Host.Step(2);
				break;
			case "quit":
				Application.Quit();
				break;
			default:
				Console.WriteLine("unknown command " + w[0]);
				break;
			}
		} catch (Exception e) {
			// Every failure is reported here and the loop goes on. This covers a missing word
			// (index out of range), an unknown object, a bad number and an unknown field or
			// component.
			Console.WriteLine("cannot do that: " + e.Message);
		}
	}

	static float Number(string s) {
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	// The object named by the words after the command, less the last "tail" words.
	static GameObject Get(string[] w, int tail) {
		// With w = ["move", "Main", "Camera", "1", "2"] and tail 2, the range takes words 1 to 2,
		// giving "Main Camera". Host.Find returns the first scene object with that name.
		string name = string.Join(" ", w[1..^tail]);
		return Host.Find(name) ?? throw new ArgumentException("no object " + name);
	}

	static void Wait(float seconds) {
		var clock = Stopwatch.StartNew();
		// The frame count is seconds times 60, rounded, so "wait 0.5" runs 30 frames. In real
		// time, frame k sleeps until k*1000/60 ms after the start by the stopwatch, so a slow
		// frame is made up by shorter later sleeps rather than drifting.
		for (int frame = 1; frame <= Math.Round(seconds * 60) && !Host.Quitted; frame++) {
			Host.Step();
			if (RealTime) {
				Thread.Sleep(Math.Max(0, frame * 1000 / 60 - (int)clock.ElapsedMilliseconds));
			}
		}
	}

	/// <summary>
	/// Takes a non-generic sequence, so string lists such as Host.Drawn and Host.Prefs print alike.
	/// </summary>
	static void Print(IEnumerable lines) {
		foreach (object line in lines) {
			Console.WriteLine(line);
		}
	}

	static void Show(GameObject go) {
		Console.WriteLine(go.name + (go.activeInHierarchy ? " active" : " inactive") + ", tag " + go.tag + ", layer " + go.layer + ", position " + go.transform.position + ", rotation " + go.transform.rotation.eulerAngles);
		// Transform is skipped because its position and rotation are already on the first line.
		// Fields include inherited public ones, but DeclaredOnly limits properties to those
		// declared on the component's own class.
		foreach (Component c in go.GetComponents<Component>().Where(c => !(c is Transform))) {
			var values = c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => f.Name + " " + Format(f.GetValue(c)))
				.Concat(c.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Where(p => p.GetIndexParameters().Length == 0).Select(p => p.Name + " " + Format(p.GetValue(c))));
			Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", values));
		}
	}

	/// <summary>
	/// Unity objects print as their name, or "null" when they compare equal to null. A dictionary
	/// prints as {key value, ...}, and any other sequence except a string prints as [a, b], each
	/// element formatted recursively. For example, an Animator with Walk set shows "{Walk True}".
	/// </summary>
	static string Format(object value) {
		if (value is UnityEngine.Object o) {
			return o == null ? "null" : o.name;
		}
		if (value is IDictionary d) {
			return "{" + string.Join(", ", d.Keys.Cast<object>().Select(k => k + " " + Format(d[k]))) + "}";
		}
		if (value is IEnumerable e && !(value is string)) {
			return "[" + string.Join(", ", e.Cast<object>().Select(Format)) + "]";
		}
		return value == null ? "null" : Convert.ToString(value, CultureInfo.InvariantCulture);
	}
}
