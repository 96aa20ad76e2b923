/*
 * Outside bonus mode, spawns the arrow prefab here, and also the player prefab when GV.idLevel is
 * above 1.
 */
using UnityEngine;

public class Creathelp : MonoBehaviour {
	public GameObject _arrow;
public GameObject _player;
	// Use this for initialization
	void Start () {
		if(!UtilsUI.isBonus)
		{
			Instantiate(_arrow,transform.position,Quaternion.identity);
			
			
			if(GV.idLevel>1)
			{
				Instantiate(_player,transform.position,Quaternion.identity);
			}
			
		}
}
}
