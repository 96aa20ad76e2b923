using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Types out the text of the Text component one character at a time when enabled.
/// </summary>
public class TextEffect : MonoBehaviour
{
	Text mytext ;
	char[]  textList;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	void OnEnable() {
		if (gameObject.activeSelf) {
			mytext = gameObject.GetComponent<Text>();
			// Reads the full text from the component before clearing it, so the text must be set
			// before enabling.
			textList = mytext.text.ToCharArray ();
			mytext.text = string.Empty;
			StartCoroutine (runText ());
		}
	}
	
	void OnDisable() {
		// Typing stops with the object, so the whole text is put back for the next enable to read.
		if (textList != null) {
			mytext.text = new string (textList);
		}
	}
	
	IEnumerator runText()
	{
		int i = 0;
		
		while (i< textList.Length) {
			
			yield return new WaitForSeconds(0.01f);
			mytext.text += textList[i];
			i++;
			
		}
		
		// Lets the talking character stop once the text is fully shown.
		stopAnim();
	}
	
	void stopAnim(){
		AnimPeople door = FindObjectOfType<AnimPeople>();
		
		if (door != null) {
			
			door.stopAnimPeople();
		}
	}
}
