// Stand-in of the Unity engine (not Unity itself): time, input, saved preferences, scene loading, resources,
// raycasts, logging and gizmos, with only the members that src/ uses. Logs, URLs and shapes become printed lines.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
		internal static float time;
	}

	public enum KeyCode { None, Escape }

	public static class Input {
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>();
		public static bool GetKey (KeyCode key) { return held.Contains(key); }
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	// Kept in one file in the working folder: read on first use, written by Save.
	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, object> values;

		internal static Dictionary<string, object> all {
			get {
				if (values == null) {
					values = new Dictionary<string, object>();
					if (File.Exists(file))
						foreach (string[] line in File.ReadAllLines(file).Select(l => l.Split('\t', 3)))
							values[line[0]] = line[1] == "int" ? int.Parse(line[2]) : line[2];
				}
				return values;
			}
		}

		internal static void Forget () { values = null; }
		public static int GetInt (string key) { return all.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static string GetString (string key) { return all.TryGetValue(key, out object v) && v is string s ? s : ""; }
		public static void SetInt (string key, int value) { all[key] = value; }
		public static void SetString (string key, string value) { all[key] = value; }
		public static void Save () { File.WriteAllLines(file, all.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "string") + "\t" + p.Value)); }
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }
		public static void LoadLevel (int index) { Engine.pendingLevel = index; }
		/// <summary>
		/// An unknown name gives index -1, so the call is silently ignored, whereas Unity reports
		/// an error.
		/// </summary>
		public static void LoadLevel (string name) { LoadLevel(Engine.scenes.FindIndex(s => s.Key == name)); }
		/// <summary>
		/// This loads exactly as LoadLevel does and returns nothing, unlike Unity, which returns an
		/// AsyncOperation.
		/// </summary>
		public static void LoadLevelAsync (string name) { LoadLevel(name); }
		public static void OpenURL (string url) { Console.WriteLine("OpenURL " + url); }

		public static void Quit () {
			Console.WriteLine("Application.Quit");
			Engine.quit = true;
		}
	}

	public static class Resources {
		internal static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		/// <summary>
		/// The type argument is ignored, unlike Unity, which returns null when the asset at the
		/// path is not of that type.
		/// </summary>
		public static Object Load (string path, Type systemTypeInstance) { return prefabs.GetValueOrDefault(path); }
	}

	public struct RaycastHit {
		public Collider collider;
		public Vector3 point;
	}

	public static class Physics {
		// The nearest active collider that the ray enters within maxDistance.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit();
			direction = direction * (1 / direction.magnitude);
			foreach (Collider c in Object.FindObjectsOfType<Collider>()) {
				float? t = Enter(c, origin, direction);
				if (t <= maxDistance) {
					maxDistance = t.Value;
					hitInfo = new RaycastHit { collider = c, point = origin + direction * maxDistance };
				}
			}
			return hitInfo.collider;
		}

		// How far along the ray it enters the box; null where it misses or starts inside.
		static float? Enter (Collider c, Vector3 origin, Vector3 direction) {
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++) {
				if (direction[i] == 0) {
					if (origin[i] < c.min[i] || origin[i] > c.max[i])
						return null;
				} else {
					float a = (c.min[i] - origin[i]) / direction[i], b = (c.max[i] - origin[i]) / direction[i];
					near = Math.Max(near, Math.Min(a, b));
					far = Math.Min(far, Math.Max(a, b));
				}
			}
			return near >= 0 && near <= far ? near : null;
		}
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine(message); }
		/// <summary>
		/// This draws and prints nothing, unlike Unity, which shows the line in the Scene view.
		/// </summary>
		public static void DrawLine (Vector3 start, Vector3 end, Color color) { }
	}

	public static class Gizmos {
		public static Color color;
		public static void DrawSphere (Vector3 center, float radius) { Draw("DrawSphere", center, radius); }
		public static void DrawLine (Vector3 from, Vector3 to) { Draw("DrawLine", from, to); }
		public static void DrawCube (Vector3 center, Vector3 size) { Draw("DrawCube", center, size); }
		static void Draw (string shape, object a, object b) { Console.WriteLine("Gizmos.{0} {1} {2} {3}", shape, a, b, color); }
	}
}
