// Stand-in for the Unity engine: renderers, meshes, sound, camera, colliders, resources and PlayerPrefs.
// Nothing is drawn or heard: each part only keeps its state.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public class Texture : Object {
	}

	public class Texture2D : Texture {
	}

	public class TextAsset : Object {
		public string text;
	}

	public class Material : Object {
		internal readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

		public void SetTexture(string propertyName, Texture value) {
			textures[propertyName] = value;
		}

		public Texture GetTexture(string propertyName) {
			Texture t;
			return textures.TryGetValue(propertyName, out t) ? t : null;
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material[] sharedMaterials;
		public Material[] materials { get { return sharedMaterials; } set { sharedMaterials = value; } }
	}

	public class Mesh : Object {
		public Vector3[] vertices;
		public Color[] colors;
	}

	public class MeshFilter : Component {
		Mesh shared;
		bool own;

		// Reading it gives this object its own copy, as in Unity.
		public Mesh mesh {
			get {
				if (!own)
					shared = new Mesh { name = shared.name, vertices = (Vector3[])shared.vertices.Clone(), colors = shared.colors };
				own = true;
				return shared;
			}
			set { shared = value; own = false; }
		}

		internal override void Cloned() {
			own = false;
		}
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public float volume = 1;
		public bool loop;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { }
	}

	public class GUIText : Behaviour {
		public string text;
	}

	public class GUITexture : Behaviour {
		public Texture texture;
	}

	public struct Ray {
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit {
		public Collider collider;
	}

	// A box of the given size centred on its transform.
	public class Collider : Component {
		public Vector3 size = new Vector3(1, 1, 1);
	}

	// Orthographic only: the host sets the position and the orthographic size.
	public class Camera : Behaviour {
		public Color backgroundColor;
		public float orthographicSize = 5;

		public static Camera main {
			get { return Player.Active<Camera>().Find(c => c.tag == "MainCamera"); }
		}

		public Ray ScreenPointToRay(Vector3 position) {
			float unit = orthographicSize * 2 / Screen.height;
			Vector3 p = transform.position;
			return new Ray(new Vector3(p.x + (position.x - Screen.width / 2f) * unit, p.y + (position.y - Screen.height / 2f) * unit, p.z), Vector3.forward);
		}
	}

	public static class Physics {
		// The nearest active collider along the ray whose box holds the ray's x and y.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) {
			hitInfo = new RaycastHit();
			float best = float.MaxValue;
			foreach (Collider c in Player.Active<Collider>()) {
				Vector3 p = c.transform.position;
				float distance = p.z - c.size.z / 2 - ray.origin.z;
				if (Math.Abs(ray.origin.x - p.x) <= c.size.x / 2 && Math.Abs(ray.origin.y - p.y) <= c.size.y / 2 && distance >= 0 && distance < best) {
					best = distance;
					hitInfo.collider = c;
				}
			}
			return hitInfo.collider != null;
		}
	}

	// From the Resources folder beside the program: path.png is a Texture2D, path.txt a TextAsset.
	public static class Resources {
		public static Object Load(string path) {
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			if (File.Exists(file + ".png"))
				return new Texture2D { name = path };
			if (File.Exists(file + ".txt"))
				return new TextAsset { name = path, text = File.ReadAllText(file + ".txt") };
			return null;
		}
	}

	// Kept in memory; Load and Save (for the host) keep them in a file between launches.
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		static string file;

		public static int GetInt(string key) { object v; return prefs.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static float GetFloat(string key) { object v; return prefs.TryGetValue(key, out v) && v is float ? (float)v : 0; }
		public static string GetString(string key) { object v; return prefs.TryGetValue(key, out v) && v is string ? (string)v : ""; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static void DeleteAll() { prefs.Clear(); }

		// Not in Unity: reads the file the host keeps them in, one "key<TAB>type<TAB>value" a line.
		public static void Load(string path) {
			file = path;
			if (!File.Exists(path))
				return;
			foreach (string[] f in File.ReadAllLines(path).Select(l => l.Split('\t')).Where(f => f.Length == 3)) {
				if (f[1] == "int")
					prefs[f[0]] = int.Parse(f[2], CultureInfo.InvariantCulture);
				else if (f[1] == "float")
					prefs[f[0]] = float.Parse(f[2], CultureInfo.InvariantCulture);
				else
					prefs[f[0]] = f[2];
			}
		}

		public static void Save() {
			if (file == null)
				return;
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			File.WriteAllLines(file, prefs.Select(p => p.Key + "\t" + (p.Value is int ? "int" : p.Value is float ? "float" : "string") + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
		}
	}
}
