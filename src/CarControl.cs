/*
 * Tracks a car's health in iCola. Each hit from a Player-tagged collider lowers it unless the
 * level is a bonus level, and it is clamped at zero.
 */
using UnityEngine;

public class CarControl : MonoBehaviour {
	private Rigidbody2D rg;
	public bool isDie;
	public float iCola = 50;
	private int iskill_impact;
	private bool isBonus; 
	// Use this for initialization
	void Start () {
		rg = GetComponent<Rigidbody2D> ();
		isDie = false;
		isBonus = UtilsUI.isBonus;
		iskill_impact = DataCarUI.getCarInformation (DataCarUI.KEY + UtilsUI.carSelect).skillOne;
	}

	void OnCollisionEnter2D(Collision2D col) {
		if(col.collider.CompareTag("Player")) {
			float velocityCar = rg.velocity.magnitude;
			if(!isBonus) {
				// The loss is this car's speed plus the selected car's first skill divided by five
				// as an integer. For example, skill 12 at speed 3.5 takes 5.5 from 50, leaving
				// 44.5.
				iCola = iCola - velocityCar - iskill_impact/5;
			}
			if(iCola <= 0) {
				iCola = 0;
				Debug.Log("car die");
			}
		}
	}
}
