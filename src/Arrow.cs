/*
 * Places the object three units above the PlayerControl found at start, then bobs it up and down,
 * turning every half second, until a left mouse press hides it.
 */
using UnityEngine;

public class Arrow : MonoBehaviour {
	public float _speed = 5.0f;
	
	PlayerControl _player;
	
	float _count1;
	
	bool _IsUp;
	
	void Start () {
		_player = GameObject.FindObjectOfType<PlayerControl>();
		if(_player!=null)
		{
			gameObject.transform.position = new Vector3(_player.gameObject.transform.position.x,_player.gameObject.transform.position.y+3,0);
		}
	}

	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			gameObject.SetActive(false);
		}
		if(_IsUp){
			transform.Translate(Vector3.up * _speed * Time.deltaTime);
			_count1 += Time.deltaTime;
			
		}
		else 
		{
			transform.Translate(Vector3.down * _speed * Time.deltaTime);
			_count1 += Time.deltaTime;
		}
		
		// Frame time adds up in _count1, so at the default speed of 5 each half-second leg covers
		// about 2.5 units.
		if(_count1>=0.5f){
			_IsUp = !_IsUp;
			_count1 = 0;
		}
	}
}
