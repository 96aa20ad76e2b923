/*
 * Gives the object a random start orientation masked by rotation, then moves it along axis in its
 * own space each frame.
 */
using UnityEngine;

public class CFX_Demo_Translate : MonoBehaviour {
    public float speed = 30f;
    public bool gravity;
    public Vector3 axis = Vector3.forward;
    public Vector3 rotation = Vector3.forward;

    private Vector3 dir;

	// Use this for initialization
	void Start () {
        dir = new Vector3(Random.Range(0f, 360f), Random.Range(0f, 360f), Random.Range(0f, 360f));
        // Scale zeroes the masked angles. With the default forward mask, (120,45,300) becomes
        // (0,0,300), so only the z rotation is random.
        dir.Scale(rotation);
        transform.localEulerAngles = dir;
	}
	
	// Update is called once per frame
	void Update () {

        // Movement is in local space, so the random rotation set in Start decides the world
        // heading.
        transform.Translate(axis * speed * Time.deltaTime, Space.Self);
	}
}
