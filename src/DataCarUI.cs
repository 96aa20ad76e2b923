/*
 * Caches car records "car0" to "car5" in a static dictionary, loads each from PlayerPrefs on
 * Awake, and writes records back through SaveCarInformation.
 */
using UnityEngine;
using System.Collections.Generic;

public class DataCarUI : MonoBehaviour {
	
	public static string KEY = "car";
	private static Dictionary<string, CarInformation> listCarInformation = new Dictionary<string, CarInformation>();

	void Awake()
	{
		InitCarInformation();
		// Runs after loading, so car0 is unlocked in memory on every Awake. The change is not
		// written to PlayerPrefs here.
		listCarInformation[KEY+"0"].lockcar = 0;
	}


	private void InitCarInformation()
	{
		string key;
		for(int i = 0; i < 6; i++)
		{
			key = KEY+i.ToString ();
			// The dictionary is static, so a later Awake keeps cached entries instead of rereading
			// PlayerPrefs.
			if(!listCarInformation.ContainsKey(key))
			{
				listCarInformation.Add(key, CarInformation.fromString ( PlayerPrefs.GetString(key)));
			}
		}
	}

	public static void SaveCarInformation(string key, CarInformation car)
	{
		// Only keys loaded at Awake can be saved. Any other key is logged and ignored.
		if(listCarInformation.ContainsKey(key))
		{
			listCarInformation[key] = car;
			PlayerPrefs.SetString(key,car.ToString());
		}
		else{
			Debug.Log("no key available");
		}
	}
	public static CarInformation getCarInformation(string key)
	{
		if(listCarInformation.ContainsKey(key))
		{
			return listCarInformation[key];
		}
		Debug.Log("no key to get");
		return null;
	}
}
