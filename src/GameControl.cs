/*
 * Drives aiming for the player. A press on this object while the player is nearly still starts an
 * aim, and dragging rotates and stretches an arrow built from a body child and a head child.
 * Releasing pushes the player's Rigidbody2D toward the last pointer position, with force scaled by
 * the arrow length. OnMouseDown and OnMouseUp set isTouch, and Update reads it each frame. isMove
 * makes each release launch only once. Outside bonus levels, launches on levels other than 1 drain
 * SliderLife.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class GameControl : MonoBehaviour {
	public GameObject player;
	public GameObject objArrow;
	private GameObject bodyArrow;
	private GameObject headArrow;
	private Vector3 direction;
	private Vector3 posClick;
	private Rigidbody2D rg;
	/// <summary>
	/// Base force. Move scales it by the arrow length and 3, so a length of 2 gives 6000 along the
	/// unit direction.
	/// </summary>
	private float speed = 1000;
	private SliderLife _hp;
	public bool isTouch;
	public bool isMove;
	private float fScale = 1;
	private float fDistance;
	/// <summary>
	/// Static flag, reset in Start and set by loseGame. While it is true, Update does no aiming,
	/// launching or arrow tracking.
	/// </summary>
	public static bool checkDie;
	private int count;
	private float fScaleMax;
	private float distance;
	private int _count2;
	/// <summary>
	/// Counts presses. On level 1 it starts at -5, so the first four presses return early and the
	/// fifth aims. On levels 2 to 4 it starts at -1, and elsewhere at 0, so no press is skipped.
	/// </summary>
	private int idTouch;
	// Use this for initialization
	void Start () {
		if(UtilsUI.levelSelect == 1) {
			idTouch = -5;

		}
		if(UtilsUI.levelSelect > 1 && UtilsUI.levelSelect < 5) {
			idTouch = -1;

		}
		_hp = FindObjectOfType<SliderLife> ();
		checkDie = false; 
		bodyArrow = objArrow.transform.GetChild(0).gameObject;
		headArrow = objArrow.transform.GetChild (1).gameObject;

		isMove = false;
		fScaleMax = 2;
		objArrow.transform.localScale = new Vector3 (fScale, 1, 1); 
		rg = player.transform.GetComponent<Rigidbody2D>();
	}
	
	// Update is called once per frame
	void Update () {
		if(!checkDie) {
			if(isTouch) {
				// Restores normal time speed while aiming.
				Time.timeScale = 1;
				var clickPosition = Camera.main.ScreenToWorldPoint (Input.mousePosition);
				rotateArrow(clickPosition);	
			}
			// Runs the frame after release, only if the press started an aim.
			if(!isTouch && isMove) {
				Move();
				isMove = false;
			}
			// Keeps the arrow on the player every frame.
			objArrow.transform.position = new Vector3 (player.transform.position.x+0, player.transform.position.y + 0, player.transform.position.z);
		}
	}
	void rotateArrow(Vector3 dir) {
		objArrow.SetActive (true);
		
		Vector2 screenPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		// A zero-length cast at the pointer finds the collider under it. The arrow turns only
		// while the pointer is over the collider named GameControl and hides when the pointer is
		// over no collider.
		RaycastHit2D hit = Physics2D.Raycast(screenPosition, Vector2.zero);
		if(hit.collider == null) {
			objArrow.SetActive(false);
		} else {
			if(hit.collider.name == "GameControl") {
				float angleArrow = GetAngle (dir, objArrow.transform.position);
				
				bodyArrow.transform.localRotation = Quaternion.Euler(0,0, angleArrow);
				headArrow.transform.localRotation = Quaternion.Euler(0,0, angleArrow);
				getDistance (dir);
			}
		}

		// Set even when the arrow is hidden. z is zeroed so the normalized force stays in the 2D
		// plane.
		direction = dir - player.transform.position;
		direction.z = 0;

	}
	void getDistance(Vector3 posNow) {
		distance = Vector3.Distance (posClick, posNow);
		// Length grows by 9/8 of the drag distance from the press point, capped at fScaleMax. A
		// drag of 1.2 gives 1.35, and a drag of 3 gives 3.375, which is clamped to 2.
		bodyArrow.transform.localScale = new Vector3 (fScale*distance*9/8, 1,1);
		if(bodyArrow.transform.localScale.x> fScaleMax) {
			bodyArrow.transform.localScale = new Vector3(fScaleMax, 1,1);
		}
		// distance now holds the clamped length, which Move uses as the force multiplier.
		distance = bodyArrow.transform.localScale.x;
		var positionScaleArrowJoystick = bodyArrow.transform.GetChild (1).position;
		// The head is moved to the world position of the body's second child, so it follows the
		// stretched body.
		headArrow.transform.position = new Vector3 (positionScaleArrowJoystick.x, positionScaleArrowJoystick.y , positionScaleArrowJoystick.z);
	}
	void Move() {
	    if(!UtilsUI.isBonus) {
            if(UtilsUI.levelSelect!= 1) {
				// Each launch costs 17 health, except on level 1.
				_hp.loseValueSliderLife(17);
			}
			// Losing takes two stages. The first launch that finds health at zero only sets
			// checkValue0. A later launch at zero while gamerun is set ends the game. The push
			// below still happens in both cases.
			if(_hp.getValue() <= 0 && !_hp.checkValue0) {
				_hp.checkValue0 = true;
			} else if(_hp.getValue() <= 0 && UtilsUI.gamerun && _hp.checkValue0) {
				loseGame();
			}
        }
		objArrow.SetActive(false);
		rg.AddForce(direction.normalized * speed * distance * 3);
		// Adds a fixed spin to every launch.
		rg.AddTorque(1000);
	}

	void loseGame() {
		UIGamePlay _uiGamePlay = FindObjectOfType<UIGamePlay>();
		_uiGamePlay.showPanelLose ();
		SoundManager.isLose = true;
		checkDie = true;
	}

	void OnMouseDown() {
		idTouch++;
		if(idTouch < 0) {
			return;
		} else {
			if(!UtilsUI.gamerun) {
				return;
			} else {
				// Presses over UI elements do not start an aim.
				if (EventSystem.current.IsPointerOverGameObject()) {
					return;
				} 
				objArrow.transform.localScale = new Vector3(fScale, 1, 1);
				// An aim starts only when the player's speed is 1 or less. Otherwise posClick is
				// still updated, but nothing launches.
				if(rg.velocity.magnitude <= 1) {
					isTouch = true;
					isMove = true;
					objArrow.SetActive (true);
				}
				
				// posClick is the anchor that getDistance measures drag length from.
				posClick = Camera.main.ScreenToWorldPoint (Input.mousePosition);
				
				RaycastHit2D hit;
				Vector2 screenPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				hit = Physics2D.Raycast(screenPosition, Vector2.zero);
				if(hit.collider == null) {
					objArrow.SetActive(false);
				}
			}
		}
	}
	void OnMouseUp() {
		// Clearing isTouch lets the next Update launch if isMove is set.
		isTouch = false;
		PlayerControl.checkCarColliderLand = false;
	}



	/// <summary>
	/// Returns, in degrees, the angle from v2 to v1, or 0 when they are equal. It adds 180 when v1
	/// is left of v2, so an offset of (-1,1) gives -45+180 = 135. A purely vertical offset divides
	/// by zero, and atan of infinity yields 90 or -90.
	/// </summary>
	public static float GetAngle(Vector3 v1, Vector3 v2) {
		if(v1 == v2) return 0;
		return ( (Mathf.Atan((v1.y - v2.y)/(v1.x - v2.x))) + ((v1.x- v2.x)<0?Mathf.PI:0) ) * 180 / Mathf.PI;
	}

	public void onClickContinues() {
		// Advances the level index before reloading the main scene. Replay reloads it without
		// changing the level.
		GV.idLevel++;
		Application.LoadLevel ("main");
	}
	public void onClickReplay() {
		Application.LoadLevel("main");
	}

}
