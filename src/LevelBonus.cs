/*
 * Publishes the bonus-level flag in Awake, before Start methods such as CarControl's read
 * UtilsUI.isBonus. On bonus levels it also hides the count-time text.
 */
using UnityEngine;

public class LevelBonus : MonoBehaviour {

	// Use this for initialization
	public bool islevelBonus;
	void Awake () {
		UtilsUI.isBonus = islevelBonus;
	}

	void Start() {
		if(islevelBonus) {
			GameObject timetext = GameObject.FindWithTag("counttimetext");
			timetext.SetActive(false);
		}
	}

}
