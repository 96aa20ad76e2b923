/*
 * Puts this particle renderer on the player sorting layer at order idLayer.
 */
using UnityEngine;

public class ParticalSortLayer : MonoBehaviour {
	public int idLayer = 4;
	void Start () {
		particleSystem.renderer.sortingLayerName = "player";
		particleSystem.renderer.sortingOrder = idLayer;
		
	}
}
