using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Has no behaviour of its own; Start and Update are both empty.
/// </summary>
public class ADCloseScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
