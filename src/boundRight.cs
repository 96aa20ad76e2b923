/*
 * Starts inactive; once turned on, a Player contact turns on the linked boundLeft object and
 * deactivates this one.
 */
using UnityEngine;

public class boundRight : MonoBehaviour {
	// Use this for initialization
	public GameObject boundLeft;
	void Start ()
	{
		gameObject.SetActive (false);
	}
	
	void OnTriggerStay2D (Collider2D col)
	{
		if (col.gameObject.CompareTag ("Player")) {
			
			boundLeft.SetActive(true);
			gameObject.SetActive (false);
		}
	}
}
