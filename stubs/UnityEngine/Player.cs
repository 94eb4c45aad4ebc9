// Stand-in for the Unity engine: the player loop, scene loading, Application, Time, Screen, Debug, Input.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	// Not a Unity class: what the host calls to play the part of the Unity player.
	public static class Player {
		public static bool asset;     // while true, new GameObjects are assets outside any scene
		public static bool quit;      // set by Application.Quit
		public static readonly List<string> drawn = new List<string>();   // what the last OnGUI pass drew
		internal static List<GameObject> objects = new List<GameObject>();
		internal static string pending;
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();

		public static void AddScene(string name, Action build) {
			scenes.Add(new KeyValuePair<string, Action>(name, build));
		}

		// Destroys every object of the current scene and builds the one named (any case).
		public static void Load(string name) {
			KeyValuePair<string, Action> scene = scenes.Find(s => string.Equals(s.Key, name, StringComparison.OrdinalIgnoreCase));
			if (scene.Value == null) {
				Debug.Log("Level '" + name + "' couldn't be loaded");
				return;
			}
			foreach (GameObject go in objects) {
				go.destroyed = true;
				go.components.ForEach(c => c.destroyed = true);
			}
			objects = new List<GameObject>();
			drawn.Clear();
			Application.loadedLevelName = scene.Key;
			scene.Value();
		}

		// The active components of type T in the current scene.
		public static List<T> Active<T>() where T : Component {
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>())
				.Where(c => !(c is Behaviour b) || b.enabled).ToList();
		}

		// One frame in Unity's order: Start, Update, animations, OnGUI, then a pending LoadLevel.
		public static void Frame() {
			for (bool more = true; more; ) {
				more = false;
				foreach (MonoBehaviour b in Active<MonoBehaviour>()) {
					if (!b.started && Live(b)) {
						b.started = true;
						more = true;
						Send(b, "Start");
					}
				}
			}
			Each("Update");
			foreach (Animation a in Active<Animation>())
				a.Advance(Time.deltaTime);
			drawn.Clear();
			Each("OnGUI");
			Input.down = Input.up = Input.escape = false;
			if (pending != null) {
				string name = pending;
				pending = null;
				Load(name);
			}
		}

		// Presses (down) or releases the mouse at a GUI point, origin top left, for one frame.
		public static void Touch(float x, float y, bool down) {
			Input.mousePosition = new Vector3(x, Screen.height - y, 0);
			Input.down = down;
			Input.up = !down;
			Frame();
		}

		// The Android back key (Escape), down for one frame.
		public static void Back() {
			Input.escape = true;
			Frame();
		}

		static bool Live(Behaviour b) {
			return b.enabled && b.gameObject.activeInHierarchy;
		}

		static void Each(string message) {
			foreach (MonoBehaviour b in Active<MonoBehaviour>())
				if (Live(b))
					Send(b, message);
		}

		// Calls a message on every MonoBehaviour of the object.
		internal static void SendAll(GameObject go, string message) {
			foreach (Component c in go.components.ToArray())
				Send(c, message);
		}

		// Calls a message by name, private ones included, as Unity does; an exception is logged and the
		// frame goes on.
		internal static void Send(Component c, string message) {
			if (!(c is MonoBehaviour))
				return;
			MethodInfo m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			try {
				if (m != null)
					m.Invoke(c, null);
			} catch (TargetInvocationException e) {
				Console.Error.WriteLine(e.InnerException.GetType().Name + " in " + c.GetType().Name + "." + message + ": " + e.InnerException.Message);
			}
		}
	}

	public enum RuntimePlatform { Android }

	public static class Application {
		public static string loadedLevelName { get; internal set; }
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		// Takes effect at the end of the frame.
		public static void LoadLevel(string name) {
			Player.pending = name;
		}

		public static void Quit() {
			Player.quit = true;
		}
	}

	public static class Time {
		public static float deltaTime = 1f / 30;
	}

	public static class Screen {
		public static int width { get { return 480; } }
		public static int height { get { return 800; } }
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	public enum KeyCode { Escape }

	// One-frame states, set by Player.Touch and Player.Back.
	public static class Input {
		public static Vector3 mousePosition;
		internal static bool down, up, escape;

		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetKeyDown(KeyCode key) { return escape; }
		public static bool GetKey(KeyCode key) { return escape; }
	}
}
