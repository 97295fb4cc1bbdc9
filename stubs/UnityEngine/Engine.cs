// Stand-in of the Unity engine (not Unity itself): the loop that plays Unity's part for the scripts. It
// builds the scenes that a host registers, calls the message methods, runs coroutines, sends trigger
// overlaps and removes destroyed objects. A frame is 0.02 s of unscaled time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	internal static class Engine {
		class Routine {
			internal MonoBehaviour owner;
			internal IEnumerator steps;
			internal float until;
		}

		const float slack = 0.001f;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		internal static Dictionary<Object, float> destroys = new Dictionary<Object, float>();
		internal static int pendingLevel = -1;
		internal static bool quit;
		static List<Routine> coroutines = new List<Routine>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		internal static void Reset () {
			objects.Clear();
			scenes.Clear();
			destroys.Clear();
			coroutines.Clear();
			touching.Clear();
			Resources.prefabs.Clear();
			Input.held.Clear();
			PlayerPrefs.Forget();
			pendingLevel = -1;
			quit = false;
			Time.time = 0;
			Time.timeScale = 1;
		}

		// Calls a message method, private ones too; an exception is printed, as Unity logs it, and play goes on.
		internal static object Call (MonoBehaviour b, string name, params object[] args) {
			if (!methods.TryGetValue((b.GetType(), name), out MethodInfo m))
				methods[(b.GetType(), name)] = m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				return m?.Invoke(b, args);
			} catch (TargetInvocationException e) {
				Console.WriteLine("{0}.{1}: {2}", b.GetType().Name, name, e.InnerException);
				return null;
			}
		}

		internal static void StartCoroutine (MonoBehaviour owner, IEnumerator steps) {
			var routine = new Routine { owner = owner, steps = steps };
			if (Step(routine))
				coroutines.Add(routine);
		}

		// Runs a coroutine to its next yield; false once it has ended.
		static bool Step (Routine routine) {
			if (!routine.steps.MoveNext())
				return false;
			routine.until = Time.time + ((routine.steps.Current as WaitForSeconds)?.seconds ?? 0);
			return true;
		}

		static IEnumerable<MonoBehaviour> Live () {
			return objects.ToArray().Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>().ToArray()).Where(b => b && b.enabled);
		}

		internal static void Frame () {
			Load();
			Time.deltaTime = 0.02f * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in Live().Where(b => !b.started)) {
				b.started = true;
				Call(b, "Start");
			}
			foreach (string message in new[] { "FixedUpdate", "Update" })
				foreach (MonoBehaviour b in Live().Where(b => b.started))
					Call(b, message);
			foreach (Routine routine in coroutines.ToArray())
				if (!routine.owner || !routine.owner.gameObject.activeInHierarchy || (Time.time + slack >= routine.until && !Step(routine)))
					coroutines.Remove(routine);
			foreach (MonoBehaviour b in Live().Where(b => b.started))
				Call(b, "LateUpdate");
			Touch();
			foreach (var due in destroys.Where(d => d.Value <= Time.time + slack).ToList()) {
				destroys.Remove(due.Key);
				Remove(due.Key);
			}
			Load();
		}

		// Sends OnTriggerEnter to both objects of each pair of colliders that began to overlap this frame.
		static void Touch () {
			Collider[] all = Object.FindObjectsOfType<Collider>();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++)
					if (Enumerable.Range(0, 3).All(k => all[i].min[k] < all[j].max[k] && all[j].min[k] < all[i].max[k]))
						now.Add((all[i], all[j]));
			foreach (var (a, b) in now.Except(touching).ToList())
				foreach (var (self, other) in new[] { (a, b), (b, a) })
					foreach (MonoBehaviour m in self.gameObject.components.OfType<MonoBehaviour>().ToArray())
						Call(m, "OnTriggerEnter", other);
			touching = now;
		}

		static void Remove (Object obj) {
			obj.destroyed = true;
			if (obj is GameObject go) {
				objects.Remove(go);
				go.components.ForEach(c => c.destroyed = true);
			}
		}

		// Builds the scene asked for by Application.LoadLevel, once every object of the old one is gone.
		static void Load () {
			if (pendingLevel < 0)
				return;
			objects.ToList().ForEach(Remove);
			coroutines.Clear();
			touching.Clear();
			destroys.Clear();
			Application.loadedLevel = pendingLevel;
			pendingLevel = -1;
			scenes[Application.loadedLevel].Value();
		}

		internal static void DrawGizmos () {
			foreach (MonoBehaviour b in Live())
				Call(b, "OnDrawGizmos");
		}
	}
}
