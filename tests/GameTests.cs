// One short test a job of the game scripts, on the example's scene, driven as the example drives it.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

// The scripts share statics, PlayerPrefs and the scene.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Tests run one at a time because Engine, PlayerPrefs and SpecialEffectsHelper are static; Build's
/// scene load clears the previous test's objects, but saved keys and engine time carry over.
/// </summary>
public class GameTests {

	GameScene scene;

	/// <summary>
	/// Build ends with a zero-length frame; each extra frame adds 0.1 s of engine time, so 60
	/// frames give InvokeRepeating six seconds.
	/// </summary>
	void Play (int level, int frames = 1) {
		scene = GameScene.Build (level);
		for (int i = 0; i < frames; i++)
			Engine.RunFrame (0.1f);
	}

	/// <summary>
	/// Throws if no scene object has that name.
	/// </summary>
	static Vector3 At (string name) {
		return GameObject.Find (name).transform.position;
	}

	// A clone of the named prefab, which sits at (3, 0): a shot from the gun at (0, -4) flies at (3, 4).
	static GameObject Spawn (string prefab) {
		// The prefab stays in the scene; the clone copies its Collider2D and gains the "(Clone)"
		// suffix, which is what Spawned selects.
		return Object.Instantiate (GameObject.Find (prefab), new Vector3 (3, 0, 0), Quaternion.identity);
	}

	/// <summary>
	/// The first frame runs the clone's Start before the trigger message; the second applies the
	/// Destroys the hit queued, so later checks see removals.
	/// </summary>
	GameObject Shoot (GameObject target) {
		GameObject bullet = scene.Fire (target);
		Engine.RunFrame (0.1f);
		scene.Hit (bullet, target);
		Engine.RunFrame (0.1f);
		return bullet;
	}

	[Theory]
	[InlineData (0, "enemy1L0 enemy2L0 sideenemy21L0", "")]
	[InlineData (3, "enemy1_0 enemy2_0 sideenemy1_0 sideenemy2_0 enemyPickup pickup", "enemy1_0 enemy2_0 enemyPickup pickup")]
	[InlineData (4, "enemy1_0 enemy2_0 sideenemy1_0 sideenemy2_0 enemyPickup pickup bombs firePowerUpSilver", "bombs firePowerUpSilver")]
	[InlineData (5, "sideenemy21 sideenemy12 enemyPickup pickup firePowerUpSilver", "enemyPickup firePowerUpSilver")]
	[InlineData (8, "sideenemy21 sideenemy12 enemyPickup pickup firePowerUpSilver bombs", "bombs firePowerUpSilver")]
	[InlineData (9, "enemy1_0 sideenemy21 sideenemy12 heli_0 sideenemy1_0 sideenemy2_0 eyebulletpower", "enemy1_0 heli_0 eyebulletpower")]
	[InlineData (10, "enemy1_0 sideenemy21 sideenemy12 heli_0 sideenemy1_0 sideenemy2_0 eyebulletpower bombs", "bombs eyebulletpower")]
	public void SpawnsTheArraysOfItsLevel (int level, string allowed, string required) {
		Play (level, 60);
		GameObject[] spawned = scene.Spawned ();
		string[] names = spawned.Select (t => t.name.Replace ("(Clone)", "")).ToArray ();
		Assert.NotEmpty (names);
		// Every spawned name must be allowed, and every required one present.
		Assert.Empty (names.Except (allowed.Split (' ')));
		// Without RemoveEmptyEntries, level 0's empty string would split to one blank name and
		// demand it.
		Assert.Empty (required.Split (' ', StringSplitOptions.RemoveEmptyEntries).Except (names));
		// Names holding "power" cover firePowerUpSilver and eyebulletpower, both expected at
		// dotpup, (0, 0).
		Assert.All (spawned.Where (t => t.name.ToLower ().Contains ("power")), t => Assert.Equal (At ("dotpup"), t.transform.position));
		if (level == 0)
			Assert.All (spawned, t => Assert.Equal (At ("pipesOne"), t.transform.position));
	}

	[Fact]
	public void Level12StopsAfterTenHeliVillians () {
		// heliCount is static, so it is zeroed before sixty seconds of frames.
		spawnerScript.heliCount = 0;
		Play (12, 600);
		Assert.Equal (10, scene.Spawned ().Count (t => t.name == "mainheli(Clone)"));
	}

	[Theory]
	[InlineData ("enemy1_0", "coin flames blast", 1, 0)]
	[InlineData ("bombs", "coin blast", 0, 1)]
	public void OneHitKillRemovesBothAndFillsProgress (string name, string effects, int coinSounds, int bombSounds) {
		Play (3);
		GameObject target = Spawn (name);
		GameObject bullet = Shoot (target);
		// A destroyed object converts to false, yet its fields stay readable, so its position
		// still locates the effect clones below.
		Assert.False (target);
		Assert.False (bullet);
		Assert.All (effects.Split (' '), e => Assert.Equal (target.transform.position, At (e + "(Clone)")));
		Assert.Equal (coinSounds, scene.coinSound.playCount);
		Assert.Equal (bombSounds, scene.bombSound.playCount);
		// The bar starts at x-scale 1 and level 3 takes 0.02 per hit, so one kill leaves 0.98.
		Assert.Equal (0.98f, scene.progressBar.localScale.x, 5);
	}

	[Fact]
	public void MultiHitEnemiesWearDownTheirHealthBar () {
		Play (6);
		GameObject side = Spawn ("sideenemy21");
		// Three hits leave sideenemy21 alive; the fourth removes it.
		for (int hit = 1; hit <= 3; hit++)
			Shoot (side);
		Assert.True (side);
		Shoot (side);
		Assert.False (side);
		float progress = scene.progressBar.localScale.x;
		GameObject villain = Spawn ("mainheli");
		Shoot (villain);
		// One hit takes 0.1 off a fresh HealthBar of 1.
		Assert.Equal (0.9f, villain.transform.FindChild ("HealthBar").localScale.x, 5);
		Shoot (Spawn ("heli_0"));
		// Neither the mainheli nor the heli_0 hit moved the bar.
		Assert.Equal (progress, scene.progressBar.localScale.x);
	}

	[Theory]
	[InlineData (1, 0.04f)]
	[InlineData (5, 0.04f)]
	[InlineData (4, 0.005f)]
	[InlineData (3, 0.02f)]
	public void TheSavedLevelSetsTheProgressPerHit (int level, float coinHel) {
		// -1 is never saved, so a match shows Awake reread the level Build stored.
		SpecialEffectsHelper.level = -1;
		Play (level);
		Assert.Equal (level, SpecialEffectsHelper.level);
		Assert.Equal (coinHel, SpecialEffectsHelper.coinHel);
	}

	[Theory]
	[InlineData (3, true)]
	[InlineData (0, false)]
	[InlineData (12, false)]
	public void AnEmptyBarUnlocksTheNextLevelOnTheNextHit (int level, bool advances) {
		Play (level);
		// Zero x-scale is an empty bar; only level 3 should advance, saving level + 1 and setting
		// "level" + (level + 1) to 1.
		scene.progressBar.localScale = new Vector3 (0, 1, 1);
		Shoot (Spawn ("enemy1_0"));
		Assert.Equal (advances ? "nxtlevelscene" : "game", SceneManager.activeScene);
		Assert.Equal (advances ? level + 1 : level, PlayerPrefs.GetInt ("level"));
		Assert.Equal (advances ? 1 : 0, PlayerPrefs.GetInt ("level" + (level + 1)));
	}

	[Fact]
	public void StoryEnemyPutsRealPlayButAtDotpup1 () {
		Play (0);
		Shoot (Spawn ("enemy2L0"));
		Assert.Equal (At ("dotpup1"), At ("realPlayBut(Clone)"));
	}

	[Theory]
	[InlineData ("eyebulletpower", 1, 0)]
	[InlineData ("firePowerUpSilver", 0, 1)]
	public void PowerUpSetsItsFlagAndGivesNoProgress (string name, int eyebullet, int firebullet) {
		Play (2);
		// The flags are static, so a previous test's power-up must be cleared.
		SpecialEffectsHelper.eyebullet = SpecialEffectsHelper.firebullet = 0;
		Shoot (Spawn (name));
		Assert.Equal ((eyebullet, firebullet), (SpecialEffectsHelper.eyebullet, SpecialEffectsHelper.firebullet));
		Assert.Equal (1f, scene.progressBar.localScale.x);
		Assert.Equal (0, scene.coinSound.playCount);
	}

	[Fact]
	public void BulletFliesAlongItsVelocityAndLeavesOutOfView () {
		Play (2);
		GameObject target = Spawn ("pickup");
		GameObject bullet = Shoot (target);
		// Gun (0, -4) to target (3, 0) is (3, 4), length 5, so right is (0.6, 0.8).
		Assert.Equal (new Vector3 (0.6f, 0.8f, 0), bullet.transform.right);
		Assert.Equal (new Vector3 (3, 4, 0), bullet.GetComponent<Bullet2dScript> ().getInitialVelocity ());
		Assert.True (bullet);
		Assert.True (target);
		// Sent as Program does for a bullet that flew on; the Destroy lands at the next frame's
		// end.
		bullet.SendMessage ("OnBecameInvisible");
		Engine.RunFrame (0.1f);
		Assert.False (bullet);
	}
}
