/*
 * Finds whichever level1 or level2 object is in the scene and has it show its guide and start the
 * people animation.
 */
using UnityEngine;

public class AnimShowGuide : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	public void eventEnimShowGuide()
	{
		level1 door1 = FindObjectOfType<level1>();
		
		if (door1 != null) {
			
			door1.showGuide();
			door1.runAnimSpeedPeople();
		}
		
		level2 door2 = FindObjectOfType<level2>();
		
		if (door2 != null) {
			
			door2.runAnimPeople();
		}
	}
}
