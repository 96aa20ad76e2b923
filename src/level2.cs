/*
 * Any left click hides objTyson and, if it is set, objPark. runAnimPeople starts the people
 * animation and shows every objTyson child except the people icon; it logs instead when no
 * AnimPeople was found.
 */
using UnityEngine;

public class level2 : MonoBehaviour {

	public GameObject objTyson;
	public GameObject objPark;
	AnimPeople animPeople ;
	string HardCodeImageIconPeople = "ImageIconPeople";
	// Use this for initialization
	void Start () {
	animPeople = FindObjectOfType<AnimPeople>();
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0)) {
			objTyson.SetActive(false);
			
			if (objPark != null) {
				objPark.SetActive(false);
			}
		}
	}
	
	public void runAnimPeople() {
		if (animPeople != null) {
		animPeople.runAnimPeople();
			
		showGuideText();
		}else {
			Debug.Log ("null");
		}
	}
	
	void showGuideText(){
		
		
		
		foreach(Transform child in objTyson.transform) {
			if (child.gameObject.name != HardCodeImageIconPeople) {
				child.gameObject.SetActive(true);
			}
		}
	}
}
