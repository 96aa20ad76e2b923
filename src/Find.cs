using UnityEngine;

/// <summary>
/// Marker component; Coin finds its flight target by this type.
/// </summary>
public class Find : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
