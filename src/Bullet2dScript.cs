/*
 * Handles a projectile. On start it caches two audio sources and the scene object that holds a
 * health bar, records its launch velocity, and picks a per-hit bar decrement from the current
 * level. Each frame it turns to face its direction of travel. When its trigger overlaps another
 * collider, it matches that object's name (or, failing that, its tag), spawns effect prefabs
 * there, destroys or damages the target, and destroys itself. For most targets it also shrinks the
 * shared bar through coinHealths, and an empty bar can advance the game to the next level. State
 * shared with other scripts passes through static fields on SpecialEffectsHelper.
 */
using UnityEngine;
using UnityEngine.UI;

public class Bullet2dScript : MonoBehaviour {
	private Vector3 initialVelocity;
	private bool printed = false;
	public GameObject coinPerfab;
	public GameObject flamesPerfab;
	public GameObject blastPerfab;
	public GameObject realPlayButPerfab;
	private GameObject coinHealth;
	public GameObject mainEnemyJump;
	private AudioSource coinAudio;
	private AudioSource bombAudio;
	static int helioCount=0;
	// Use this for initialization
	void Start () {
		// These lookups need scene objects named dotup, dotrgt and coinlevelboard; GameObject.Find
		// returns null when a name is absent, and the chained GetComponent call would then throw.
		coinAudio = GameObject.Find ("dotup").GetComponent<AudioSource> ();
		bombAudio = GameObject.Find ("dotrgt").GetComponent<AudioSource> ();
		coinHealth = GameObject.Find ("coinlevelboard");
		// The velocity is captured once, so getInitialVelocity keeps returning the launch value
		// even after physics changes the body's velocity.
		initialVelocity = GetComponent<Rigidbody2D> ().velocity;
		// The order of the checks matters: level 5 is tested before the >= 4 branch, so it gets
		// 0.04 rather than 0.005. Level 3 gets 0.02, and levels 4 and 6 get 0.005. coinHel is
		// static, so every new bullet overwrites it with the same value for the level.
		if (Mathf.Round(SpecialEffectsHelper.level) == 1 || Mathf.Round(SpecialEffectsHelper.level) == 5) {
			SpecialEffectsHelper.coinHel = 0.04f;
		} else if(Mathf.Round(SpecialEffectsHelper.level) >= 4){
			SpecialEffectsHelper.coinHel = 0.005f;
		}else{
			SpecialEffectsHelper.coinHel = 0.02f;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Points the object's local x axis along its motion, so the sprite should be drawn facing
		// +x.
		transform.right = GetComponent<Rigidbody2D>().velocity.normalized;
	}
	public Vector3 getInitialVelocity(){
		return this.initialVelocity;
	}
	void OnCollisionExit(Collision collisionInfo){
		Destroy(gameObject);
	}
	/// <summary>
	/// Fires when no camera renders the object any longer, which removes bullets that leave the
	/// screen.
	/// </summary>
	void OnBecameInvisible(){
		Destroy (gameObject);
	}
	/// <summary>
	/// The bar is tested before it is shrunk, so it can overshoot below zero by one step: at 0.03
	/// with hel 0.04 it ends at -0.01. The next call then takes the else branch. Only rounded
	/// levels 1 to 11 advance: at level 3, "level" is saved as 4, "level4" is set to 1, and
	/// nxtlevelscene loads. Levels 0 and 12 or higher do nothing once the bar is empty.
	/// </summary>
	void coinHealths(float hel){
		if (coinHealth.transform.FindChild ("HealthBarRedC").transform.localScale.x > 0) {
			Vector3 scale = coinHealth.transform.FindChild ("HealthBarRedC").transform.localScale;
			scale.x -= hel;
			coinHealth.transform.FindChild ("HealthBarRedC").transform.localScale = scale;
		} else if (Mathf.Round (SpecialEffectsHelper.level) != 0 && Mathf.Round (SpecialEffectsHelper.level) < 12) {
			PlayerPrefs.SetInt ("level", (SpecialEffectsHelper.level + 1));
			PlayerPrefs.SetInt ("level" + (SpecialEffectsHelper.level + 1), 1);
			UnityEngine.SceneManagement.SceneManager.LoadScene ("nxtlevelscene");
		}
	}
	/// <summary>
	/// Names are compared exactly, including the "(Clone)" suffix Unity adds to instantiated
	/// objects. The first matching branch wins, and the tag check runs only when no name matched.
	/// Destroy takes effect at the end of the frame, so calls placed after Destroy(this.gameObject)
	/// still run.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other) {
		if (other.name == "enemy1_0(Clone)") {
			coinAudio.Play ();
			Instantiate (coinPerfab, other.gameObject.transform.position, Quaternion.identity);
			Instantiate (flamesPerfab, other.gameObject.transform.position, Quaternion.identity);
			Instantiate (blastPerfab, other.gameObject.transform.position, Quaternion.identity);
			Destroy (other.gameObject);
			Destroy (this.gameObject);
			coinHealths (SpecialEffectsHelper.coinHel);

		} else if (other.name == "enemy2_0(Clone)") {
			coinAudio.Play ();
			Instantiate (coinPerfab, other.gameObject.transform.position, Quaternion.identity);
			Instantiate (flamesPerfab, other.gameObject.transform.position, Quaternion.identity);
			Instantiate (blastPerfab, other.gameObject.transform.position, Quaternion.identity);
			Destroy (other.gameObject);
			Destroy (this.gameObject);
			coinHealths (SpecialEffectsHelper.coinHel);

		} else if (other.name == "sideenemy1_0(Clone)") {
			coinAudio.Play ();
			Instantiate (coinPerfab, other.gameObject.transform.position, Quaternion.identity);
			Instantiate (flamesPerfab, other.gameObject.transform.position, Quaternion.identity);
			Instantiate (blastPerfab, other.gameObject.transform.position, Quaternion.identity);
			Destroy (other.gameObject);
			Destroy (this.gameObject);
			coinHealths (SpecialEffectsHelper.coinHel);


		} else if (other.name == "sideenemy2_0(Clone)") {
			coinAudio.Play ();
			Instantiate (coinPerfab, other.gameObject.transform.position, Quaternion.identity);
			Instantiate (flamesPerfab, other.gameObject.transform.position, Quaternion.identity);
			Instantiate (blastPerfab, other.gameObject.transform.position, Quaternion.identity);
			Destroy (other.gameObject);
			Destroy (this.gameObject);
			coinHealths (SpecialEffectsHelper.coinHel);

		} else if (other.name == "sideenemy21(Clone)") {
			Instantiate (coinPerfab, other.gameObject.transform.position, Quaternion.identity);
			// Tougher targets lose 0.3 of their HealthBar child's x scale per hit and are removed
			// only once the scale drops below zero. From 1.0 the values run 0.7, 0.4, about 0.1,
			// then negative, so the fourth hit destroys the target.
			Vector3 scale = other.gameObject.transform.FindChild ("HealthBar").transform.localScale;
			if (scale.x > 0) {
				scale.x -= 0.3f;
			}
			other.gameObject.transform.FindChild ("HealthBar").transform.localScale = scale;
			if (scale.x < 0) {
				coinAudio.Play ();
				Destroy (other.gameObject);
			}

			Destroy (this.gameObject);
			coinHealths (SpecialEffectsHelper.coinHel);

		} else if (other.name == "sideenemy12(Clone)") {
			Instantiate (coinPerfab, other.gameObject.transform.position, Quaternion.identity);
			Vector3 scale = other.gameObject.transform.FindChild ("HealthBar").transform.localScale;
			if (scale.x > 0) {
				scale.x -= 0.3f;
			}
			other.gameObject.transform.FindChild ("HealthBar").transform.localScale = scale;
			if (scale.x < 0) {
				coinAudio.Play ();
				Destroy (other.gameObject);
			}
			Destroy (this.gameObject);
			coinHealths (SpecialEffectsHelper.coinHel);

		} else if (other.name == "heli_0(Clone)") {
			Instantiate (coinPerfab, other.gameObject.transform.position, Quaternion.identity);
			Instantiate (blastPerfab, other.gameObject.transform.position, Quaternion.identity);
			Vector3 scale = other.gameObject.transform.FindChild ("HealthBar").transform.localScale;
			if (scale.x > 0) {
				scale.x -= 0.3f;
			}
			other.gameObject.transform.FindChild ("HealthBar").transform.localScale = scale;
			if (scale.x < 0) {
				coinAudio.Play ();
				Destroy (other.gameObject);
			}
			Destroy (this.gameObject);
		} else if (other.name == "mainheli(Clone)") {
				Instantiate (coinPerfab, other.gameObject.transform.position, Quaternion.identity);
				Instantiate (blastPerfab, other.gameObject.transform.position, Quaternion.identity);
				// This step is a third of the 0.3 step, so this target survives about three times
				// as many hits.
				Vector3 scale = other.gameObject.transform.FindChild ("HealthBar").transform.localScale;
				if (scale.x > 0) {
					scale.x -= 0.1f;
				}
				other.gameObject.transform.FindChild ("HealthBar").transform.localScale = scale;
				if (scale.x < 0) {
					coinAudio.Play ();
					Destroy (other.gameObject);
				}
				Destroy (this.gameObject);
			} else if (other.name == "bombs(Clone)") {
				// Bombs play the other audio source and spawn no flames.
				bombAudio.Play ();
				Instantiate (coinPerfab, other.gameObject.transform.position, Quaternion.identity);
				Instantiate (blastPerfab, other.gameObject.transform.position, Quaternion.identity);
				Destroy (other.gameObject);
				Destroy (this.gameObject);
				coinHealths (SpecialEffectsHelper.coinHel);

			} else if (other.name == "enemy2L0(Clone)") {
				coinAudio.Play ();
				Instantiate (coinPerfab, other.gameObject.transform.position, Quaternion.identity);
				Instantiate (flamesPerfab, other.gameObject.transform.position, Quaternion.identity);
				Instantiate (blastPerfab, other.gameObject.transform.position, Quaternion.identity);
				Destroy (other.gameObject);
				Destroy (this.gameObject);
				// Also spawns realPlayButPerfab at the object named dotpup1, which must exist in
				// the scene.
				Instantiate (realPlayButPerfab, GameObject.Find ("dotpup1").transform.position, Quaternion.identity);
				coinHealths (SpecialEffectsHelper.coinHel);


			} else if (other.name == "sideenemy21L0(Clone)") {
				coinAudio.Play ();
				Instantiate (coinPerfab, other.gameObject.transform.position, Quaternion.identity);
				Instantiate (flamesPerfab, other.gameObject.transform.position, Quaternion.identity);
				Instantiate (blastPerfab, other.gameObject.transform.position, Quaternion.identity);
				Destroy (other.gameObject);
				Destroy (this.gameObject);
				coinHealths (SpecialEffectsHelper.coinHel);


			}else if (other.name == "enemy1L0(Clone)") {
				coinAudio.Play ();
				Instantiate (coinPerfab, other.gameObject.transform.position, Quaternion.identity);
				Instantiate (flamesPerfab, other.gameObject.transform.position, Quaternion.identity);
				Instantiate (blastPerfab, other.gameObject.transform.position, Quaternion.identity);
				Destroy (other.gameObject);
				Destroy (this.gameObject);
				coinHealths (SpecialEffectsHelper.coinHel);
			} else if (other.name == "eyebulletpower(Clone)") {
				// Power-ups only set static flags on SpecialEffectsHelper for other code to read.
				// They spawn no coin and leave the bar unchanged.
				SpecialEffectsHelper.eyebullet = 1;
				Instantiate (flamesPerfab, other.gameObject.transform.position, Quaternion.identity);
				Instantiate (blastPerfab, other.gameObject.transform.position, Quaternion.identity);
				Destroy (other.gameObject);
				Destroy (this.gameObject);

			} else if (other.name == "firePowerUpSilver(Clone)") {
				SpecialEffectsHelper.firebullet = 1;
				Instantiate (flamesPerfab, other.gameObject.transform.position, Quaternion.identity);
				Instantiate (blastPerfab, other.gameObject.transform.position, Quaternion.identity);
				Destroy (other.gameObject);
				Destroy (this.gameObject);

			} else if (other.tag == "enem") {
				coinAudio.Play ();
				Instantiate (coinPerfab, other.gameObject.transform.position, Quaternion.identity);
				Instantiate (flamesPerfab, other.gameObject.transform.position, Quaternion.identity);
				Instantiate (blastPerfab, other.gameObject.transform.position, Quaternion.identity);
				Destroy (other.gameObject);
				Destroy (this.gameObject);
				coinHealths (SpecialEffectsHelper.coinHel);

			} 
	}
}
