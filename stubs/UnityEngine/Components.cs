// Stand-in of the Unity engine (not Unity itself): the components, assets and UI text that src/ uses,
// holding their values; nothing renders, plays sound or simulates physics.
using System.Collections.Generic;

namespace UnityEngine {
	public class Rigidbody : Component {
		public Vector3 velocity;
		public float drag;
		public Vector3 centerOfMass;
	}

	// An axis-aligned box of the given size around the object's position: what overlaps and rays meet.
	public class Collider : Component {
		public Vector3 size = new Vector3(1, 1, 1);

		internal Vector3 min { get { return transform.position - size * 0.5f; } }
		internal Vector3 max { get { return transform.position + size * 0.5f; } }
	}

	public class WheelCollider : Component {
		public float steerAngle;
		public float motorTorque;
		public float brakeTorque;
		public float radius;
		public float rpm;

		public void GetWorldPose (out Vector3 pos, out Quaternion quat) {
			pos = transform.position;
			quat = transform.rotation * Quaternion.Euler(0, steerAngle, 0);
		}
	}

	public class Light : Behaviour {
		public float intensity = 1;
	}

	public class AudioSource : Behaviour {
		public bool isPlaying { get; private set; }
		public void Play () { isPlaying = true; }
		public void Pause () { isPlaying = false; }
	}

	public class Animator : Behaviour {
		internal Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool (string name, bool value) { bools[name] = value; }
	}

	public class Material : Object {
		public Color color = Color.white;
		internal Dictionary<string, float> floats = new Dictionary<string, float>();
		public void SetFloat (string name, float value) { floats[name] = value; }
	}

	public static class RenderSettings {
		public static Material skybox;
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text;
	}
}

namespace UnityEngine.SceneManagement {
}
