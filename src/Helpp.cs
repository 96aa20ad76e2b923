using UnityEngine;

public class Helpp : MonoBehaviour {


	Animator aim;
	void Awake()
	{
		aim = GetComponent<Animator>();
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Any first mouse press starts the help animation.
		if(Input.GetMouseButtonDown(0))
		{
			aim.SetFloat("speed",1);
		}
	}

	void OnMouseUp()
	{
		gameObject.SetActive(false);
	}
}
