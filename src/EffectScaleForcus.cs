/*
 * While this object is active, pulses another object's scale. On enable it takes the target's
 * current scale as the upper bound, then every 0.01 seconds moves the scale by 0.01 on all axes
 * between the bounds, checking only x, and on disable it puts the recorded scale back. An object
 * named guide2 targets the scene object Image_bar_life instead.
 */
using UnityEngine;
using System.Collections;

public class EffectScaleForcus : MonoBehaviour {
	
	public GameObject objectScale;
	private float valueInsert =0.01f;
	private float valueMax = 1f;
	private float valueMin = 0.9f;
	bool tempInsert = false;
	Vector3 scaleInit ;
	// Use this for initialization
	void Start () {
	
	}
	
	void OnEnable(){	
		if(gameObject.activeSelf) {
			if (gameObject.name == "guide2") {
				
				GameObject objMyShip = GameObject.Find("Image_bar_life");
				objectScale = objMyShip;
			}
			 
			valueMax = objectScale.transform.localScale.x;
			// Targets tagged car swing only 0.01 below their starting scale; others swing 0.2, for
			// example from 1.0 down to 0.8.
			if (objectScale.tag != "car") {
				valueMin = valueMax - 0.2f;
			}else {
				valueMin = valueMax - 0.01f;
			}
			scaleInit = objectScale.transform.localScale;
			StartCoroutine(runScale());	
		}
	
	}
	
	void OnDisable(){
		if (objectScale != null) {
			objectScale.transform.localScale = scaleInit;
		}
		
	}
	
	IEnumerator runScale () {
		while(gameObject.activeSelf) {
		
			yield return new WaitForSeconds(0.01f);
			
			// tempInsert starts false, so the first pass shrinks the target.
			if (tempInsert ) {
				objectScale.transform.localScale += new Vector3(valueInsert ,valueInsert,valueInsert);
				
			}else {
				objectScale.transform.localScale -= new Vector3(valueInsert ,valueInsert,valueInsert);
			}
			
			
			
			if (objectScale.transform.localScale.x >= valueMax) {
				tempInsert = false;
			}else if(objectScale.transform.localScale.x <= valueMin) {
				tempInsert = true;
			}
		}

	}
}
