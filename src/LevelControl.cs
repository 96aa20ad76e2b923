using UnityEngine;

public class LevelControl : MonoBehaviour {
	private int iLevel;
	// Use this for initialization
	void Awake () {
		// Read once at load; later GV changes are not picked up.
		iLevel = GV.idLevel;
	}
	

}
