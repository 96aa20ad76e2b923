/*
 * Starts three units above the ParkingControl found in the scene and bobs up and down, switching
 * direction every 0.5 seconds.
 */
using UnityEngine;

public class DOxe : MonoBehaviour 
{
	public float _speed = 5.0f;
	
	ParkingControl _park;
	
	float _count1;
	
	bool _IsUp;
	
	// Use this for initialization
	void Start () {
		_park = GameObject.FindObjectOfType<ParkingControl>();
		if(_park!=null)
		{
			gameObject.transform.position = new Vector3(_park.gameObject.transform.position.x,_park.gameObject.transform.position.y+3,0);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(_IsUp){
			transform.Translate(Vector3.up * _speed * Time.deltaTime);
			_count1 += Time.deltaTime;
			
		}
		else 
		{
			transform.Translate(Vector3.down * _speed * Time.deltaTime);
			_count1 += Time.deltaTime;
		}
		
		// _IsUp starts false, so the first leg moves down; at speed 5 each leg covers about 2.5
		// units.
		if(_count1>=0.5f){
			_IsUp = !_IsUp;
			_count1 = 0;
		}
	}
}
