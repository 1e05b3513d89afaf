using UnityEngine;

/// <summary>
/// Game state the scripts share: the level being played, the part of the level-progress bar a hit
/// takes (coinHel) and the power-up flags. Sits on an object of the game scene.
/// </summary>
public class SpecialEffectsHelper : MonoBehaviour {

	public static int level;
	public static float coinHel;
	public static int eyebullet;
	public static int firebullet;

	// Runs before any Start, so every script reads the level saved by Bullet2dScript.coinHealths.
	void Awake () {
		level = PlayerPrefs.GetInt ("level");
	}
}
