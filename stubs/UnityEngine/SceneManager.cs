// Stands in for Unity's engine, which cannot run here: a plain replacement written from what the
// game scripts call, not Unity's own code. There are no scene files: a scene is its name only.
namespace UnityEngine.SceneManagement {

	public static class SceneManager {

		// The scene loaded last.
		public static string activeScene;
		internal static string toLoad;

		// At the end of the frame every object of the current scene is destroyed.
		public static void LoadScene (string sceneName) {
			toLoad = sceneName;
		}
	}
}

namespace UnityEngine.UI {
}
