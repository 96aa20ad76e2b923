/*
 * Steps through a tutorial on each left click. idClick picks which child of listObjGuide is shown,
 * and the people icon child is skipped. Each step replays the people animation, and on the fourth
 * click the guide list is hidden and guideRight is shown.
 */
using UnityEngine;

public class level1 : MonoBehaviour 
{
	
	public GameObject guideRight;
	public GameObject  listObjGuide;
	
	private int idClick = 0;
	private int maxGui = 4;
	AnimPeople animPeople ;
	

	
	string HardCodeImageIconPeople = "ImageIconPeople";
	
	// Use this for initialization
	void Start ()
	{
		idClick = 0;
		
		animPeople = FindObjectOfType<AnimPeople>();
			
	}
	
	void OnMouseDown(){
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetMouseButtonDown(0)) {
			idClick += 1;
			Debug.Log(idClick);
			// With four children, clicks 1 to 3 show a step and click 4 goes on to the hand-off
			// below.
			if (idClick < listObjGuide.transform.childCount) {
				showGuide();
				runAnimSpeedPeople();
			}
			
			if (idClick == 4) {
				guideRight.SetActive(true);
				listObjGuide.SetActive(false);
			}
		}
	}
	
	public void showGuide()
	{
		for (int i = 0; i < listObjGuide.transform.childCount; i++) {
			
			if (listObjGuide.transform.GetChild(i).name != HardCodeImageIconPeople) {
				
				if(i==idClick) {
				
					listObjGuide.transform.GetChild(i).gameObject.SetActive(true);
				}else{
	
					listObjGuide.transform.GetChild(i).gameObject.SetActive(false);
				}
			}
		}
	}
	
	public void runAnimSpeedPeople() {
		animPeople.runAnimPeople();
	}
}
