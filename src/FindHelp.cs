/*
 * On trigger contact while _count is 0, a star or car tag shows the take-star panel in the scene
 * Lever1 and sets _count, which stops all later checks; a land tag hides the other panel.
 */
using UnityEngine;

public class FindHelp : MonoBehaviour 
{
		
	
	public GameObject _panetakeStar ;
public GameObject _panlegas ;
bool _show;
	int _count ;
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
void OnTriggerEnter2D(Collider2D hit)
{
		if(_count ==0)
		{
if(hit.gameObject.tag == "star" || hit.gameObject.tag == "car")
{
	Debug.Log("star");
	
	
	if (UnityEngine.Application.loadedLevelName == "Lever1")
	{
			_panetakeStar.SetActive(true);
	}
	_count++;
}

if(hit.gameObject.tag == "land")
{
	
	Debug.Log("ground");
	_panlegas.SetActive(false);
	
}
		}
}
}
