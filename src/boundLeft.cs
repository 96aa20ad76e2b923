/*
 * Starts inactive; once turned on, the first Player contact wins the game through PlayerControl
 * and deactivates this object again.
 */
using UnityEngine;

public class boundLeft : MonoBehaviour {
	// Use this for initialization
	void Start ()
	{
		gameObject.SetActive (false);
	}
	
	void OnTriggerStay2D (Collider2D col)
	{
		if (col.gameObject.CompareTag ("Player")) {
			col.gameObject.GetComponent<PlayerControl> ().winGame ();
			gameObject.SetActive (false);
		}
	}
}
