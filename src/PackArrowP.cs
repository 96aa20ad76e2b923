/*
 * On each enable, snaps its local x to the object tagged park, then bobs between its starting
 * height and one unit above it.
 */
using UnityEngine;

public class PackArrowP : MonoBehaviour {
	Vector3 trans = new Vector3(0,0.1f,0) ;
	float distan = 1f;
	bool moveUp = true;
	float posYMax ;
	float posYMin ;

	float speed = 20;
	// Use this for initialization
	void Start () {
		posYMax = transform.position.y + distan;
		posYMin = transform.position.y;
	}

	void OnEnable() {
		
		GameObject park = GameObject.FindGameObjectWithTag("park");
		if (park != null) {
			
			Vector3 v = transform.localPosition;
			v.x = park.transform.localPosition.x;
			transform.localPosition = v;
			
		}
	}
	
	// Update is called once per frame
	void Update () {
	
		if (moveUp) {
			transform.Translate(trans*Time.deltaTime*speed);
		}else {
			transform.Translate(trans*Time.deltaTime*-1*speed);
			
		}
		
		// The bounds come from the world position at Start, and the arrow moves at 0.1 times 20,
		// which is 2 units per second; it turns once it passes a bound.
		if (transform.position.y > posYMax) {
			moveUp = false;
		}else if (transform.position.y < posYMin) {
			moveUp = true;
		}
	}
}
