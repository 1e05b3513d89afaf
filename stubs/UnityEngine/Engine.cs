// Stands in for Unity's engine, which cannot run here: a plain replacement written from what the
// game scripts call, not Unity's own code. The scene's objects and the frame loop.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine {

	public static class Engine {

		internal class Repeat {
			public MonoBehaviour script;
			public string method;
			public float next, rate;
		}

		internal static List<GameObject> scene = new List<GameObject> ();
		internal static List<GameObject> doomed = new List<GameObject> ();
		internal static List<Repeat> repeats = new List<Repeat> ();
		internal static float time;
		static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour> ();

		// One frame: Start on new scripts, Update on each, the InvokeRepeating calls that fall due,
		// then the deferred Destroys and scene load.
		public static void RunFrame (float seconds) {
			List<MonoBehaviour> scripts = scene.SelectMany (g => g.components).OfType<MonoBehaviour> ().ToList ();
			foreach (MonoBehaviour script in scripts)
				if (started.Add (script))
					script.Send ("Start");
			foreach (MonoBehaviour script in scripts)
				script.Send ("Update");
			foreach (Repeat repeat in repeats.ToList ())
				for (; repeat.next <= time; repeat.next += repeat.rate)
					repeat.script.Send (repeat.method);
			doomed.ForEach (Remove);
			doomed.Clear ();
			if (SceneManager.toLoad != null) {
				scene.Clear ();
				SceneManager.activeScene = SceneManager.toLoad;
				SceneManager.toLoad = null;
			}
			// Destroys land only here, so the repeats of a destroyed object stop here too.
			repeats.RemoveAll (r => !scene.Contains (r.script.gameObject));
			time += seconds;
		}

		static void Remove (GameObject obj) {
			scene.Remove (obj);
			foreach (Transform child in obj.transform.children)
				Remove (child.gameObject);
		}
	}
}
