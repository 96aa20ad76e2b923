using UnityEngine;

public class Coin : MonoBehaviour {
	public Find _end;
	public float _speed;
	// Use this for initialization
	void Awake () {
		_end = FindObjectOfType<Find> ();
	}
	
	// Update is called once per frame
	void Update () {
		transform.position = Vector3.MoveTowards (transform.position, _end.transform.position, _speed * Time.deltaTime);
		// Removed once within 0.5 units of the Find object, so it never has to land exactly.
		if(Vector3.Distance(transform.position, _end.transform.gameObject.transform.position) <= 0.5f) {
			Destroy(gameObject);
		}
	}
}
