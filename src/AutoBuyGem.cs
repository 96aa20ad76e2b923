/*
 * When the guide is not running, waits half a second after start and then presses one
 * UIGameUpgrade upgrade button chosen by id; an id other than 1, 2 or 3 does nothing.
 */
using UnityEngine;
using System.Collections;

public class AutoBuyGem : MonoBehaviour {
	public int     id = 0;
	public  UIGameUpgrade uiGameUpgrade;
	// Use this for initialization
	void Start () {
		if (!UtilsUI.isCheckGuide) {
			StartCoroutine(autoBuy());
		}
	}
	
	IEnumerator autoBuy(){
		yield return new WaitForSeconds(0.5f);
		
		switch(id) {
			case 1:
				uiGameUpgrade.button_upgrade_Impact(true);
				break;
			case 2:
				 uiGameUpgrade.button_upgrade_Armor(true);
				break;
			case 3:
				 uiGameUpgrade.button_upgrade_Gasolin(true);
				break;
		}
		
	}
}
