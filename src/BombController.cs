using UnityEngine;

public class BombController : MonoBehaviour {


	// Use this for initialization
	void Start () {
	}

	void OnCollisionEnter2D(Collision2D col) {
		if(col.gameObject.tag == "land") {
			// Each landing sets, rather than adds, an upward speed of 10.
			rigidbody2D.velocity = Vector2.up * 10;
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
