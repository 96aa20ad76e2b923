/*
 * Runs the win countdown for a parking spot. When the Player-tagged car rests inside this trigger
 * with zero linear and angular velocity, a coroutine counts four one-second steps, showing 3, 2
 * and 1 in the countdown text, and then shows the win panel. Leaving the trigger hides the text,
 * stops the coroutine and sets resetTime, so the next stay resets the timer fields.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ParkingControl : MonoBehaviour
{
	
	private UIGamePlay uiGameplay;
	
	private Text countdownText;
	private float maxTime = 4f;
	private int maxCountDown = 4;
	bool resetTime;
	float currentTime;
	int iCurrentTime;
	Coroutine coroutine;
	bool isCoundown;
	Coroutine coroutine2;
	// Use this for initialization
	void Start ()
	{
		
		uiGameplay = FindObjectOfType<UIGamePlay>();
		
		
		// Needs a scene object tagged counttimetext that has a Text; the text is placed one unit
		// above this spot.
		countdownText =  GameObject.FindWithTag ("counttimetext").GetComponent<Text> ();
		countdownText.gameObject.SetActive (false);
		currentTime = maxTime;
	
		
		countdownText.transform.position = new Vector3 (transform.position.x, transform.position.y + 1, transform.position.z);

	}
	
	void OnTriggerEnter2D (Collider2D col)
	{
		Debug.Log ("before");
		if (col.CompareTag ("Player")) {
			
			// Arms a countdown so OnTriggerStay2D can start it once the car stops after entering
			// while still moving. A countdown started here disarms it, so a stay starts no second one.
			isCoundown = true;
			
			if (col.rigidbody2D.velocity == Vector2.zero && col.rigidbody2D.angularVelocity == 0f) {
				Debug.Log ("countdown");
				coroutine2 = StartCoroutine (CountDownTime ());
				isCoundown = false;
			}
		}
	}
	
	void OnTriggerStay2D (Collider2D col)
	{
		if (col.CompareTag ("Player")) {
			// The first stay after an exit only clears resetTime, so a new countdown can start on
			// a later stay frame at the earliest.
			if (resetTime) {
				
				resetTime = false;
				currentTime = maxTime;
				iCurrentTime = Mathf.FloorToInt (currentTime)-1;
			
			} 	else if (col.rigidbody2D.velocity == Vector2.zero && col.rigidbody2D.angularVelocity == 0f && UtilsUI.gamerun && isCoundown) {
				
				coroutine2 = StartCoroutine (CountDownTime ());
				isCoundown = false;
			}
		}
	}
	
	void OnTriggerExit2D (Collider2D col)
	{
		if (col.CompareTag ("Player")) {
			resetTime = true;
			countdownText.gameObject.SetActive (false);
			if (coroutine2 != null) {
				StopCoroutine (coroutine2);
			}
			
		}
	}
	
	void winGame ()
	{
		if (UtilsUI.gamerun) {
			countdownText.gameObject.SetActive (false);
			uiGameplay.showPanelWin (UtilsUI.levelSelect, PlayerControl.star_collect, PlayerControl.iScore, DataUI.getIPlayPref (DataUI.BESTSCORE));
			Time.timeScale = 1;
			SoundManager.isWin = true;
			GameControl.checkDie = true;
		}
	}
	
	IEnumerator CountDownTime ()
	{
		
		Debug.Log ("Start Count Time");
		
		iCurrentTime = maxCountDown;
		
		while(iCurrentTime > 0) {

			// The first pass, with iCurrentTime at 4, shows nothing; the passes at 3, 2 and 1 show
			// the number and set the tick sound flag.
			if (iCurrentTime <= maxCountDown - 1 && resetTime == false) {
				SoundManager.isTiktak = true;
				countdownText.gameObject.SetActive (true);
			
				countdownText.text = iCurrentTime.ToString ();
				
			
			}
			
			Debug.Log ("count " + System.DateTime.Now);
			
			yield return new WaitForSeconds (1f);
			iCurrentTime -= 1;
		}
		// Zero means the loop ran to the end without being stopped; winGame still checks that the
		// game is running.
		if (iCurrentTime == 0) {
			
			winGame ();
		}	
		
		yield return new WaitForEndOfFrame ();
		
		
	}
}
