using UnityEngine;

public class ControlEffectCarDie : MonoBehaviour {
	public GameObject objParrent;
	public bool isBomb;
	private float speed = 10;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(!isBomb) {
			// Follows 0.5 above objParrent at z 0, moving up to 10 units per frame.
			transform.position = Vector3.MoveTowards(transform.position, new Vector3(objParrent.transform.position.x, objParrent.transform.position.y + 0.5f, 0), speed);

		} 
	}
}
