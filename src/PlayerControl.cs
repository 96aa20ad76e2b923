/*
 * Controls the player's car during a level. Start resets the static score and star count, loads
 * the chosen car sprite and armor skill, and launches the body upward. The trigger and collision
 * callbacks pay coins for stars and for hits on cars that still have iCola, mark empty cars dead,
 * lose the game on bombs and play the landing effects. In bonus mode a repeating one-second timer
 * counts down from 20 and wins at zero; addMoney sends coins to both the saved COIN preference and
 * the on-screen count.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class PlayerControl : MonoBehaviour {
	

	public UIGamePlay uiGameplay;
	public Sprite[] lstSpriteCar = new Sprite[6];
	private Rigidbody2D rg ;
	private bool checkStay;
	private int iMoney;
	private float fCola ;


	private int iTimeCount;
	public static int  iScore;
	public GameObject _coinprefab;

	private GameObject objEffect1;
	public GameObject objEffectCar;
	public GameObject objEffectCarDie;
	public GameObject objEffectStar;
	public GameObject objText;
	private Text myLevelNumber;
	public int iTimeToEnd;
	Coroutine couroutines;
	public LayerMask layerParking;
	public static int star_collect ;
	public static bool checkCarColliderLand = true;

	private bool isBonus;
	private int iskill_Armor ;
	void Start () {
		
			// Levels below 4 start with three stars counted; other levels start from zero and gain
			// one per star hit.
			if (UtilsUI.levelSelect < 4) {
				star_collect = 3;
			}else {
				star_collect = 0;
			}
		
		
			isBonus = UtilsUI.isBonus;
			iTimeToEnd = 20 ;
			
			myLevelNumber = objText.GetComponent<Text>();
			if (!isBonus) {
				myLevelNumber.text = "LEVEL "+UtilsUI.levelSelect;
			}else {
				// Bonus levels use the level label as the countdown, with the first tick one
				// second after start.
				InvokeRepeating ("countTimeToEnd",1f,1f);	
			}
		
			iScore = 0;
		
			objEffect1 = transform.GetChild(0).gameObject;
			
			objEffect1.SetActive(false);
		
			fCola = 100;
			
		
			rg = GetComponent<Rigidbody2D>();
		
		
			checkStay = false;
			iTimeCount = 3;
		
			iMoney = DataUI.getIPlayPref(DataUI.COIN);
			uiGameplay.changeCoinCurrent(iMoney );
			
			loadSpriteCar();
			// The selected car's skillTwo later lowers the bounce speed set in
			// CheckColliderFriction.
			iskill_Armor = DataCarUI.getCarInformation(DataCarUI.KEY +UtilsUI.carSelect).skillTwo;
			rg.angularDrag = 0.05f;
			rg.velocity = new Vector2(0,5);

			UtilsUI.isWinner = false;
	}
	void OnTriggerEnter2D(Collider2D col){
		if (col.CompareTag("star")) {
			
			Instantiate(_coinprefab, col.transform.position, Quaternion.identity);
			star_collect ++;
			Debug.Log ("star");
			// In bonus mode the count is capped at 3 and each star pays 1 coin. Below level 18 the
			// star is moved to a random x between -5.8 and 5.8 and an integer y of -3, -2 or -1
			// instead of being destroyed.
			if (isBonus) {
				if (star_collect >= 3) {
					star_collect = 3;
				}
				addMoney(1);
				if (UtilsUI.levelSelect <18) {
					float xRandom =  Random.Range(-5.8f,5.8f);
					float yRadom = Random.Range(-3,0);
					col.gameObject.transform.position = new Vector3(xRandom,yRadom,0);
				}else {
					Destroy(col.gameObject);
				}
			}else {

				// The payment grows with the count after the increment: at level 5 the first star
				// pays 50 and the second 100.
				addMoney(50 *star_collect);
				Destroy(col.gameObject);
			}

		
			GameObject objEffect = Instantiate(objEffectStar,col.transform.position, Quaternion.identity) as GameObject;
			StartCoroutine(playEffect(objEffect,2,true));
			SoundManager.isStarHit = true;
		}
	}
	void OnCollisionEnter2D(Collision2D col){
		if (col.collider.CompareTag("bomb")) {
			loseGame();
			GameObject a = Instantiate(objEffectCarDie,col.transform.position,Quaternion.Euler(270,0,0)) as GameObject;
			a.transform.localScale = new Vector3(a.transform.localScale.x *3,a.transform.localScale.y *3,a.transform.localScale.z);
			a.GetComponent<ControlEffectCarDie>().isBomb = true;
			Destroy(col.gameObject);
			transform.GetComponent<SpriteRenderer>().color = new Color(0.32941176f,0.09019608f,0.09019608f);

		}
		if (col.collider.CompareTag("car")) {
			// A car with iCola above zero pays on every hit; a car with none is darkened and
			// marked dead once, and isDie blocks any repeat.
			if(col.gameObject.GetComponent<CarControl>().iCola >0) {
				if (isBonus) {
					addMoney(1);
				}else {
					addMoney(50);
				}
				
				
				Vector3 position = col.contacts[0].point;
				GameObject objEffect = Instantiate(objEffectCar,position,Quaternion.identity) as GameObject;
				objEffect.transform.position = new Vector3(position.x,position.y,0);
				// Parenting the effect to the hit car keeps it on the car for its half-second run.
				objEffect.transform.parent = col.gameObject.transform;
				StartCoroutine(playEffect(objEffect,0.5f,true));
				Instantiate(_coinprefab, col.transform.position, Quaternion.identity);
				SoundManager.isCarHit1 = true;
			}else if(!col.gameObject.GetComponent<CarControl>().isDie){
				GameObject objEffect = Instantiate(objEffectCarDie,col.transform.position,Quaternion.Euler(270,0,0)) as GameObject;
			
				objEffect.GetComponent<ControlEffectCarDie>().objParrent = col.gameObject;
				col.gameObject.GetComponent<CarControl>().isDie = true;
			
				col.transform.GetComponent<SpriteRenderer>().color = new Color(0.32941176f,0.09019608f,0.09019608f);
				SoundManager.isCarHit2 = true;
				
			}
		}

		if (col.collider.CompareTag("land")) {
			
			
			// Half the speed must be above 2, so a speed over 4 plays the hit sound.
			float speed = rg.velocity.magnitude;
			speed = speed/2;
			if (speed > 2) {
				SoundManager.isCarHit1 = true;
			}
			CheckColliderFriction();
			
		}
		
		// objEffect1 is reused: it plays, then is only deactivated after 2 seconds, not destroyed.
		if (col.collider.name.Equals("landSpace") ) {
			
			objEffect1.SetActive(true);
			StartCoroutine(playEffect(objEffect1,2,false));
			
		}
	}

	IEnumerator playEffect(GameObject go, float fTime,bool isDestroy)
	{
		go.GetComponent<ParticleSystem>().Play();
		yield return new WaitForSeconds(fTime);
		if (isDestroy) {
			Destroy(go.gameObject);
		}else {
			go.SetActive(false);
		}
		
	}
	
	void OnTriggerExit2D(Collider2D col)
	{
		if (col.CompareTag("park")) {
			
			checkStay = false;
			Debug.Log (checkStay);
		}
	}
	
	public void winGame()
	{
		if (UtilsUI.gamerun) {
			uiGameplay.showPanelWin(UtilsUI.levelSelect , star_collect ,iScore ,DataUI.getIPlayPref(DataUI.BESTSCORE));
			SoundManager.isWin = true;
			Time.timeScale = 1;
			GameControl.checkDie = true;	
		}
	}
	
	
	void addMoney(int iAdd) {
		iMoney += iAdd;
		iScore += iAdd;
		DataUI.setIPlayPref(DataUI.COIN,DataUI.getIPlayPref(DataUI.COIN)+iAdd);
		uiGameplay.changeCoinCurrent(iMoney );
	}
	
	void loadSpriteCar()
	{
		SpriteRenderer meShip = gameObject.GetComponent<SpriteRenderer>();		
		meShip.sprite = lstSpriteCar[UtilsUI.carSelect];
	}
	
	void loseGame()
	{
		uiGameplay.showPanelLose();
		SoundManager.isLose = true;
		GameControl.checkDie = true;
	}
	

	
	
	/// <summary>
	/// Invoked every second in bonus mode; at zero it wins and cancels every invoke on this
	/// behaviour.
	/// </summary>
	void countTimeToEnd()
	{
		iTimeToEnd -= 1;
		myLevelNumber.text = iTimeToEnd.ToString();
		if (iTimeToEnd <= 0) {
			winGame();
			CancelInvoke();
		
		}
	}
	
	/// <summary>
	/// Acts only while the static flag is false, then sets it, so there is one bounce per clearing:
	/// vertical speed becomes 5 minus the armor skill, which is 3 with a skill of 2.
	/// </summary>
	void CheckColliderFriction() {
		if (checkCarColliderLand == false) {
			
			checkCarColliderLand = true;
			rg.velocity = new Vector2(rg.velocity.x,5-iskill_Armor);
		}
	}
}
