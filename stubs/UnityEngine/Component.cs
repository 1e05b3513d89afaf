// Stands in for Unity's engine, which cannot run here: a plain replacement written from what the
// game scripts call, not Unity's own code. The components.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Component : Object {

		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public string tag { get { return gameObject.tag; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class MonoBehaviour : Component {

		// Calls the named method after time seconds, then every repeatRate seconds while the object lives.
		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			Engine.repeats.Add (new Engine.Repeat { script = this, method = methodName, next = Engine.time + time, rate = repeatRate });
		}

		// Messages such as Start, Update or OnTriggerEnter2D are private methods, found by name.
		internal void Send (string message, object value = null) {
			MethodInfo method = GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke (this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters ().Length == 0 ? null : new[] { value }, null);
		}
	}

	public class Transform : Component {

		public Vector3 position;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Vector3 right = new Vector3 (1, 0, 0);
		internal List<Transform> children = new List<Transform> ();

		// A direct child, or null.
		public Transform FindChild (string name) {
			return children.Find (c => c.name == name);
		}

		public void SetParent (Transform parent) {
			parent.children.Add (this);
		}
	}

	public class AudioSource : Component {

		// How often it played, so that a run can tell which sounds were heard.
		public int playCount;

		public void Play () {
			playCount++;
		}
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
	}

	public class Collider2D : Component {
	}

	public class Collision {
	}
}
