/*
 * Runs the upgrade-screen tutorial once, tracked by the isCheckGuide PlayerPrefs value copied into
 * UtilsUI.isCheckGuide. While that value is unset, clicks on this object first step through the
 * dialogue children of objTyson, then through the listGuide entries, pressing the buy-car and next
 * buttons along the way. Reaching the last entry saves the value and opens the in-app panel 1.5
 * seconds later.
 */
using UnityEngine;
using System.Collections;

public class upgradeGuide : MonoBehaviour {


	public GameObject[] listGuide ;
	public GameObject objTyson;
	public GameObject objPanel;
	public AnimPeople animPeople;
	public UIGameUpgrade uiGameUpgrade;
	public GameObject panelInApp;
	public int idClick = 0;
	
	bool isActiveTyson;
	
	
	// Use this for initialization
	void Start () {
		
		if (PlayerPrefs.GetInt("isCheckGuide") == 0) {
			UtilsUI.isCheckGuide = false;
		}else {
			UtilsUI.isCheckGuide = true;
		}
		
		for (int i = 0; i < listGuide.Length; i ++) {
			listGuide[i].SetActive(false);
		}
		
		if (!UtilsUI.isCheckGuide) {
			isActiveTyson = true;
			runAnimSpeedPeople();
		}else {
			objTyson.SetActive(false);
			objPanel.SetActive(false);
		}
		
		
	}
	
	void OnMouseDown(){
		if (!UtilsUI.isCheckGuide) {
			if (isActiveTyson) {
				if(idClick < objTyson.transform.childCount) {
					idClick ++;
					
					// This loop never toggles the last objTyson child; when idClick reaches
					// childCount minus 1, the dialogue closes and the listGuide phase starts at
					// entry 0.
					for (int i = 0; i < objTyson.transform.childCount -1; i++) {
						
						if(i == idClick) {
							objTyson.transform.GetChild(i).gameObject.SetActive(true);
						}else {
							objTyson.transform.GetChild(i).gameObject.SetActive(false);
						}
						runAnimSpeedPeople();
					}
					
					if (idClick == (objTyson.transform.childCount -1)){
						objPanel.SetActive(false);
						objTyson.SetActive(false);
						isActiveTyson = false;
						idClick = 0;
						showGuide();
						uiGameUpgrade.button_next();				
					}
				}
			}else {
				
				// idClick is 0 only on the first click of this phase, so the buy-car button is
				// pressed once.
				if (idClick == 0) {
					uiGameUpgrade.button_BuyCar();
				}
				if(idClick < listGuide.Length) {
					
					idClick ++;
					showGuide();
					if (idClick == listGuide.Length -1) {
						
						StartCoroutine(openInapp());
						PlayerPrefs.SetInt("isCheckGuide" , 1);
						UtilsUI.isCheckGuide = true;
					}
				}
			}
		}
	}
	
	IEnumerator openInapp () {
		yield return new WaitForSeconds(1.5f);
		panelInApp.SetActive(true);
	}
	void showGuide()
	{
		for (int i = 0; i < listGuide.Length; i++) {
			
			if (i==idClick) {
				
				listGuide[i].SetActive(true);
			}else{
				
				listGuide[i].SetActive(false);
			}
		}
	}
	
	[ContextMenu("context menu run anim")]
	void runAnimSpeedPeople() {
		animPeople.runAnimPeople();
	}
}
