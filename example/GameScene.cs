// The game scene that Unity would load, built in code: the objects the scripts find by name, and
// blank placeholder prefabs named as Bullet2dScript expects. The one place where the scene is made.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameScene {

	public spawnerScript spawner;
	public GameObject bullet;
	public AudioSource coinSound;
	public AudioSource bombSound;
	public Transform progressBar;

	// Saves the level as the game's progress, then replaces the current scene with the game scene.
	public static GameScene Build (int level) {
		PlayerPrefs.SetInt ("level", level);
		SceneManager.LoadScene ("game");
		Engine.RunFrame (0f);
		var scene = new GameScene ();
		scene.coinSound = Place ("dotup", 0, 4).AddComponent<AudioSource> ();
		scene.bombSound = Place ("dotrgt", 4, 0).AddComponent<AudioSource> ();
		// At x-scale 1, as every new Transform is.
		scene.progressBar = Child (Place ("coinlevelboard", -4, 4), "HealthBarRedC");
		Place ("pipes", -4, -2);
		Place ("pipesOne", 4, -2);
		Place ("dotpup", 0, 0);
		Place ("dotpup1", -2, 2);
		Place ("dotpup2", 2, 2);
		new GameObject ("effects").AddComponent<SpecialEffectsHelper> ();

		// The bullet prefab sits at the gun point.
		scene.bullet = Place ("bullet", 0, -4);
		scene.bullet.AddComponent<Rigidbody2D> ();
		Bullet2dScript shot = scene.bullet.AddComponent<Bullet2dScript> ();
		shot.coinPerfab = new GameObject ("coin");
		shot.flamesPerfab = new GameObject ("flames");
		shot.blastPerfab = new GameObject ("blast");
		shot.realPlayButPerfab = new GameObject ("realPlayBut");

		spawnerScript spawner = scene.spawner = new GameObject ("spawner").AddComponent<spawnerScript> ();
		spawner.enemieStory = Targets ("enemy1L0", "enemy2L0", "sideenemy21L0");
		spawner.epipeone = Targets ("enemy1_0");
		spawner.epipetwo = Targets ("enemy2_0");
		spawner.eright = Targets ("sideenemy1_0", "sideenemy2_0");
		spawner.epipeone8 = spawner.epipetwo8 = spawner.eright8 = Armoured ("sideenemy21", "sideenemy12");
		spawner.eup = Targets ("bombs");
		spawner.heli = Armoured ("heli_0");
		spawner.heliVillian = Armoured ("mainheli");
		spawner.firebull = Targets ("firePowerUpSilver") [0];
		spawner.eyebull = Targets ("eyebulletpower") [0];
		spawner.up1 = Targets ("enemyPickup");
		spawner.up1 [0].tag = "enem";
		spawner.up2 = Targets ("pickup");
		return scene;
	}

	// The live targets that were spawned.
	public GameObject[] Spawned () {
		return Object.FindObjectsOfType<Collider2D> ().Where (c => c.name.EndsWith ("(Clone)")).Select (c => c.gameObject).ToArray ();
	}

	// A bullet from the gun point, flying toward the target.
	public GameObject Fire (GameObject target) {
		Vector3 gun = bullet.transform.position, to = target.transform.position;
		GameObject shot = Object.Instantiate (bullet, gun, Quaternion.identity);
		shot.GetComponent<Rigidbody2D> ().velocity = new Vector2 (to.x - gun.x, to.y - gun.y);
		return shot;
	}

	// The hit, as Unity's physics would deliver it.
	public void Hit (GameObject shot, GameObject target) {
		shot.SendMessage ("OnTriggerEnter2D", target.GetComponent<Collider2D> ());
	}

	static GameObject Place (string name, float x, float y) {
		var point = new GameObject (name);
		point.transform.position = new Vector3 (x, y, 0);
		return point;
	}

	static Transform Child (GameObject parent, string name) {
		Transform child = new GameObject (name).transform;
		child.SetParent (parent.transform);
		return child;
	}

	static GameObject[] Targets (params string[] names) {
		return names.Select (name => new GameObject (name).AddComponent<Collider2D> ().gameObject).ToArray ();
	}

	// Targets with a "HealthBar" child, which take several hits.
	static GameObject[] Armoured (params string[] names) {
		GameObject[] targets = Targets (names);
		foreach (GameObject target in targets)
			Child (target, "HealthBar");
		return targets;
	}
}
