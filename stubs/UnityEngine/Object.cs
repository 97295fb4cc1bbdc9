// Stand-in of the Unity engine (not Unity itself): objects, components and transforms, with only the
// members that src/ uses. Positions are world positions; parent and children serve GetComponentsInChildren.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator == (Object a, Object b) { return ReferenceEquals(a, b) || (!a && !b); }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override string ToString () { return name; }

		public static void Destroy (Object obj, float t) {
			float at = Time.time + t;
			if (!Engine.destroys.TryGetValue(obj, out float was) || at < was)
				Engine.destroys[obj] = at;
		}

		public static T[] FindObjectsOfType<T> () where T : Component {
			return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
		}

		// Clones the prefab's GameObject and its components; fields that point at the original or
		// its components point at the clone's.
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object {
			GameObject from = original as GameObject ?? (original as Component).gameObject;
			GameObject go = new GameObject(from.name + "(Clone)") { tag = from.tag };
			go.components.Clear();
			var map = new Dictionary<object, object> { { from, go } };
			foreach (Component c in from.components) {
				Component copy = (Component)c.MemberwiseClone();
				copy.gameObject = go;
				go.components.Add(copy);
				map[c] = copy;
			}
			go.transform = (Transform)map[from.transform];
			// The clone starts with no children, unlike Unity, whose Instantiate copies every
			// child of the original too.
			go.transform.children = new List<Transform>();
			go.transform.position = position;
			go.transform.rotation = rotation;
			foreach (Component c in go.components)
				for (System.Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (var f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
						if (f.GetValue(c) is object v && map.TryGetValue(v, out object to))
							f.SetValue(c, to);
			return (T)map[original];
		}
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal bool active = true;
		internal List<Component> components = new List<Component>();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// Unlike Unity, no OnEnable or OnDisable message is sent.
		/// </summary>
		public void SetActive (bool value) { active = value; }

		public T AddComponent<T> () where T : Component, new() {
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T> () {
			return components.OfType<T>().FirstOrDefault();
		}

		public static GameObject Find (string name) {
			// Only an exact whole name matches here, unlike Unity, which also accepts a path such
			// as a/b.
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T> () { return gameObject.GetComponent<T>(); }

		// This object's components and those of its active children, depth first.
		public T[] GetComponentsInChildren<T> () {
			var found = gameObject.components.OfType<T>().ToList();
			foreach (Transform child in transform.children)
				if (child.gameObject.activeSelf)
					found.AddRange(child.GetComponentsInChildren<T>());
			return found.ToArray();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void StartCoroutine (string methodName) {
			Engine.StartCoroutine(this, (System.Collections.IEnumerator)Engine.Call(this, methodName));
		}
	}

	public class Transform : Component {
		/// <summary>
		/// Only this position counts: moving a parent leaves its children where they are, unlike
		/// Unity, where children move with their parent.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public void Rotate (float x, float y, float z) { rotation = rotation * Quaternion.Euler(x, y, z); }

		public void RotateAround (Vector3 point, Vector3 axis, float angle) {
			Quaternion turn = Quaternion.AngleAxis(angle, axis);
			position = point + turn * (position - point);
			rotation = turn * rotation;
		}

		public void LookAt (Vector3 point) { rotation = Quaternion.LookRotation(point - position); }
		public Vector3 TransformDirection (Vector3 direction) { return rotation * direction; }
		public Vector3 InverseTransformPoint (Vector3 point) { return Quaternion.Inverse(rotation) * (point - position); }
	}
}
