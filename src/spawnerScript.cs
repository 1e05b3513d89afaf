/*
 * Drives spawning from the shared static SpecialEffectsHelper.level. Start schedules five routines
 * with InvokeRepeating, and each call rounds the current level to choose which prefab array, if
 * any, to draw a random prefab from. Every prefab appears at a scene object looked up by name on
 * each call, so those markers must exist while the routines run. Start also places one extra
 * prefab once, chosen by level.
 */
using UnityEngine;

public class spawnerScript : MonoBehaviour {

	public GameObject[] epipeone;
	public GameObject[] epipetwo;
	public GameObject[] eright;
	public GameObject[] eup;
	public GameObject[] epipeone8;
	public GameObject[] epipetwo8;
	public GameObject[] eright8;
	public GameObject[] eup8;

	public GameObject[] heli;
	public GameObject[] up1;
	public GameObject[] up2;

	public GameObject[] heliVillian;
	public GameObject firebull;
	public GameObject eyebull;
	/// <summary>
	/// Static, so the count is shared by every spawner and is not reset by this class.
	/// </summary>
	public static int heliCount = 0;
	public GameObject[] enemieStory;
	/// <summary>
	/// Repeat interval in seconds for Spawn and SpawnOne, whose first call waits spawnDelay; the
	/// other routines use fixed timings.
	/// </summary>
	public float spawnTime = 5f;
	public float spawnDelay = 3f;

	// Use this for initialization
	void Start () {
		
		// InvokeRepeating finds methods by their name string, so renaming a routine without
		// updating its string stops it being called.
		InvokeRepeating ("Spawn", spawnDelay, spawnTime);
		InvokeRepeating ("SpawnOne", spawnDelay, spawnTime);
		InvokeRepeating ("SpawnTop", 2f, 3f);
		InvokeRepeating ("SpawnSide", 2f, 3f);
		// Spawnup2 starts at once and repeats every 2 seconds; SpawnTop and SpawnSide start after
		// 2 seconds and repeat every 3.
		InvokeRepeating ("Spawnup2", 0f, 2f);


		// Level is rounded before comparing, so 3.6 counts as 4 and picks firebull; levels below 4
		// place neither.
		if (Mathf.Round (SpecialEffectsHelper.level) >= 4 && Mathf.Round (SpecialEffectsHelper.level) < 9) {
			Instantiate (firebull, GameObject.Find ("dotpup").transform.position, Quaternion.identity);
		} else if (Mathf.Round (SpecialEffectsHelper.level) >= 9) {
			Instantiate (eyebull, GameObject.Find ("dotpup").transform.position, Quaternion.identity);
		}
	}

	void SpawnTop () {
		// Only the exact rounded levels 4, 8 and 10 spawn here, all from eup.
		if (Mathf.Round (SpecialEffectsHelper.level) == 4) {
			// The int Random.Range excludes its upper bound, so the index stays within eup as long
			// as the array is not empty.
			int i = Random.Range (0, eup.Length);
			Instantiate (eup [i], GameObject.Find ("dotup").transform.position, Quaternion.identity);
		} else if (Mathf.Round(SpecialEffectsHelper.level) == 8) {
			int i = Random.Range(0, eup.Length);
			Instantiate (eup[i], GameObject.Find ("dotup").transform.position, Quaternion.identity);
		} else if (Mathf.Round(SpecialEffectsHelper.level) == 10) {
			int i = Random.Range(0, eup.Length);
			Instantiate (eup[i], GameObject.Find ("dotup").transform.position, Quaternion.identity);
		}
	}

	void Spawnup2(){
		// Levels 1 to 8 place one up1 and one up2 prefab per call, at separate markers.
		if (Mathf.Round (SpecialEffectsHelper.level) >= 1 && Mathf.Round (SpecialEffectsHelper.level) <= 8) {
			int i = Random.Range (0, up1.Length);
			Instantiate (up1 [i], GameObject.Find("dotpup1").transform.position, Quaternion.identity);
			int j = Random.Range (0, up2.Length);
			Instantiate (up2 [j], GameObject.Find ("dotpup2").transform.position, Quaternion.identity);}

	}


	void SpawnSide () {
		// Level 5 falls between these ranges and gets no side spawns; levels 9 to 11 place one
		// prefab from each array at the same point.
		if(Mathf.Round (SpecialEffectsHelper.level) >= 3 && Mathf.Round (SpecialEffectsHelper.level) <= 4){
			int i = Random.Range(0, eright.Length);
				Instantiate (eright[i], GameObject.Find ("dotrgt").transform.position, Quaternion.identity);
		} else if (Mathf.Round (SpecialEffectsHelper.level) >= 6 && Mathf.Round (SpecialEffectsHelper.level) <= 8) {
			int i = Random.Range(0, eright8.Length);
			Instantiate (eright8[i], GameObject.Find ("dotrgt").transform.position, Quaternion.identity);
		} else if (Mathf.Round (SpecialEffectsHelper.level) >= 9 && Mathf.Round (SpecialEffectsHelper.level) <= 11) {
			int i = Random.Range(0, eright.Length);
			Instantiate (eright[i], GameObject.Find ("dotrgt").transform.position, Quaternion.identity);
			int j = Random.Range(0, eright8.Length);
			Instantiate (eright8[j], GameObject.Find ("dotrgt").transform.position, Quaternion.identity);
		}
	}

	void SpawnOne () {
		// Level 0 draws from enemieStory; from level 12 up, SpawnOne places nothing.
		if (Mathf.Round (SpecialEffectsHelper.level)==0){
			int i = Random.Range (0, enemieStory.Length);
			Instantiate (enemieStory [i], GameObject.Find("pipesOne").transform.position, Quaternion.identity);
		} else if (Mathf.Round (SpecialEffectsHelper.level) >= 1 && Mathf.Round (SpecialEffectsHelper.level) <= 4) {
			int i = Random.Range (0, epipeone.Length);
			Instantiate (epipeone [i], GameObject.Find("pipesOne").transform.position, Quaternion.identity);
		} else if (Mathf.Round (SpecialEffectsHelper.level) >= 5 && Mathf.Round (SpecialEffectsHelper.level) <= 8) {
			int i = Random.Range (0, epipeone8.Length);
			Instantiate (epipeone8 [i], GameObject.Find("pipesOne").transform.position, Quaternion.identity);
		} else if (Mathf.Round (SpecialEffectsHelper.level) >= 9 && Mathf.Round (SpecialEffectsHelper.level) <= 11) {
			int i = Random.Range (0, epipeone.Length);
			Instantiate (epipeone [i], GameObject.Find("pipesOne").transform.position, Quaternion.identity);
			int j = Random.Range (0, epipeone8.Length);
			Instantiate (epipeone8 [j], GameObject.Find("pipesOne").transform.position, Quaternion.identity);
		} 

	}


	void Spawn () {
		// Level 0 matches this empty branch, so only SpawnOne spawns at that level.
		if (Mathf.Round (SpecialEffectsHelper.level) == 0){}
		else if (Mathf.Round (SpecialEffectsHelper.level) >= 1 && Mathf.Round (SpecialEffectsHelper.level) <= 4) {
			int i = Random.Range(0, epipetwo.Length);
			Instantiate (epipetwo[i], GameObject.Find ("pipes").transform.position, Quaternion.identity);
		} else if (Mathf.Round (SpecialEffectsHelper.level) >= 5 && Mathf.Round (SpecialEffectsHelper.level) <= 8) {
			int i = Random.Range(0, epipetwo8.Length);
			Instantiate (epipetwo8[i], GameObject.Find ("pipes").transform.position, Quaternion.identity);
		} else if (Mathf.Round (SpecialEffectsHelper.level) >= 9 && Mathf.Round (SpecialEffectsHelper.level) <= 11) {
			int j = Random.Range(0, heli.Length);
			Instantiate (heli[j], GameObject.Find ("pipes").transform.position, Quaternion.identity);
		} else if (Mathf.Round (SpecialEffectsHelper.level) ==12 && heliCount <= 9)  {
			int k = Random.Range(0, heliVillian.Length);
			Instantiate (heliVillian[k], GameObject.Find ("pipes").transform.position, Quaternion.identity);
			heliCount += 1;
		}
	}
}
