/*
 * On start, puts the sprite on the Default sorting layer at order 0, overriding any draw order set
 * in the editor.
 */
using UnityEngine;

public class ImageSortLayer : MonoBehaviour {

	// Use this for initialization
	void Start () {
		transform.GetComponent<SpriteRenderer> ().sortingLayerName = "Default";
		transform.GetComponent<SpriteRenderer> ().sortingOrder = 0;
	}
	

}
