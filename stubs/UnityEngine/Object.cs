// Stands in for Unity's engine, which cannot run here: a plain replacement written from what the
// game scripts call, not Unity's own code. Objects and the scene they live in.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {

		public virtual string name { get; set; }

		// As in Unity, an object that was destroyed (or never was in the scene) counts as false.
		public static implicit operator bool (Object o) {
			return o != null && Engine.scene.Contains (o is Component c ? c.gameObject : (GameObject) o);
		}

		// A copy with its children and components, named original name + "(Clone)", in the scene.
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			GameObject copy = Copy (original);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			return copy;
		}

		static GameObject Copy (GameObject original) {
			var copy = new GameObject (original.name) { tag = original.tag };
			copy.transform.localScale = original.transform.localScale;
			copy.transform.right = original.transform.right;
			foreach (Component c in original.components.Where (c => !(c is Transform)))
				copy.Attach ((Component) c.MemberwiseClone ());
			foreach (Transform child in original.transform.children)
				Copy (child.gameObject).transform.SetParent (copy.transform);
			return copy;
		}

		// Deferred to the end of the frame, as in Unity.
		public static void Destroy (GameObject obj) {
			Engine.doomed.Add (obj);
		}

		public static T[] FindObjectsOfType<T> () where T : Object {
			return Engine.scene.SelectMany (g => g.components).OfType<T> ().ToArray ();
		}
	}

	public class GameObject : Object {

		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.scene.Add (this);
		}

		public T AddComponent<T> () where T : Component, new () {
			return (T) Attach (new T ());
		}

		internal Component Attach (Component c) {
			c.gameObject = this;
			components.Add (c);
			(c as MonoBehaviour)?.Send ("Awake");
			return c;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public static GameObject Find (string name) {
			return Engine.scene.Find (g => g.name == name);
		}

		// Calls the method, private or not, on each of the object's scripts that has it.
		public void SendMessage (string methodName, object value = null) {
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour> ().ToList ())
				script.Send (methodName, value);
		}
	}
}
