/*
 * Drives the Animator integer parameter "tt": runAnimPeople sets it to 1 at once, and
 * stopAnimPeople sets it back to 0 after a one-second coroutine delay.
 */
using UnityEngine;
using System.Collections;

public class AnimPeople : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	public void runAnimPeople() {
		
		Animator anim = gameObject.GetComponent<Animator>();	
		anim.SetInteger("tt", 1);
	}
	
	public void stopAnimPeople()
	{
		
		StartCoroutine(stopAnim());
	}
	
	IEnumerator stopAnim()
	{
		
		yield return new WaitForSeconds(1f);
		Animator anim = gameObject.GetComponent<Animator>();	
		anim.SetInteger("tt", 0);
	}
}
