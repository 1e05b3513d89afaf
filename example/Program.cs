// Plays one level on the engine stand-in in stubs/, doing Unity's part: it builds the game scene,
// runs its frames and delivers what Unity's physics and camera would. Argument: the level, 0 to 12.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using static System.Console;

static class Program {

	static List<GameObject> seen = new List<GameObject> ();

	static void Main (string[] args) {
		GameScene scene = GameScene.Build (int.Parse (args [0]));
		WriteLine ("playing level " + SpecialEffectsHelper.level);
		var ignored = new HashSet<GameObject> ();
		// Each game second: a bullet at each live target, its hit, then the rest of the second.
		for (int second = 0; second < 60 && SceneManager.activeScene == "game"; second++) {
			var shots = scene.Spawned ().Where (t => !ignored.Contains (t)).Select (t => (bullet: scene.Fire (t), target: t)).ToList ();
			Frame ();
			foreach (var (bullet, target) in shots)
				Hit (scene, bullet, target);
			Frame ();
			foreach (var (bullet, target) in shots.Where (s => s.bullet)) {
				WriteLine ("bullet at " + target.name + " flew on out of view");
				bullet.SendMessage ("OnBecameInvisible");
				ignored.Add (target);
			}
			for (int i = 0; i < 8; i++)
				Frame ();
		}
		if (SceneManager.activeScene == "game") {
			WriteLine ("time ran out with no advance");
		} else {
			int level = PlayerPrefs.GetInt ("level");
			WriteLine ("loaded " + SceneManager.activeScene + ": PlayerPrefs level = " + level + ", level" + level + " = " + PlayerPrefs.GetInt ("level" + level));
		}
	}

	static void Frame () {
		Engine.RunFrame (0.1f);
		Report ();
	}

	static void Hit (GameScene scene, GameObject bullet, GameObject target) {
		int coins = scene.coinSound.playCount, bombs = scene.bombSound.playCount;
		int eyebullet = SpecialEffectsHelper.eyebullet, firebullet = SpecialEffectsHelper.firebullet;
		scene.Hit (bullet, target);
		Write ("hit " + target.name);
		Transform health = target.transform.FindChild ("HealthBar");
		if (health != null)
			Write (", its HealthBar " + health.localScale.x);
		if (scene.coinSound.playCount > coins)
			Write (", coin sound");
		if (scene.bombSound.playCount > bombs)
			Write (", bomb sound");
		WriteLine (", level-progress bar " + scene.progressBar.localScale.x);
		if (SpecialEffectsHelper.eyebullet != eyebullet)
			WriteLine ("eyebullet = " + SpecialEffectsHelper.eyebullet);
		if (SpecialEffectsHelper.firebullet != firebullet)
			WriteLine ("firebullet = " + SpecialEffectsHelper.firebullet);
		Report ();
	}

	// What was spawned or created, and what was removed, since the last report; bullets left out.
	static void Report () {
		if (SceneManager.activeScene != "game")
			return;
		List<GameObject> live = Object.FindObjectsOfType<Transform> ().Select (t => t.gameObject)
			.Where (g => g.name.EndsWith ("(Clone)") && g.GetComponent<Bullet2dScript> () == null).ToList ();
		foreach (GameObject g in live.Except (seen))
			WriteLine ("  " + g.name + " appears at " + g.transform.position);
		foreach (GameObject g in seen.Except (live))
			WriteLine ("  " + g.name + " removed");
		seen = live;
	}
}
