using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Shows a text that floats up, grows and fades out, then hides itself.
/// </summary>
public class EffectGemFly : MonoBehaviour {
	public Transform targetPosition;
	public Text txtText;
	float timeMax=1f;
	float timeCurrent ;

	Vector3 vScale;
	// Use this for initialization
	void Start () {
		float x = 0.001f;
		vScale = new Vector3(x,x,x);
	
	}
	

	public void EffectTextFly(string stext){
		gameObject.SetActive(true);
		txtText.text = stext;
		gameObject.transform.position = targetPosition.position;
		gameObject.transform.localScale = new Vector3(1,1,1);
		Color c = txtText.color;
		// Alpha is a float from 0 to 1; 1 is fully opaque.
		c.a = 1;
		txtText.color = c;
		StartCoroutine(waitMoveEffect());
		
	}
	
	
	IEnumerator waitMoveEffect(){
		// Steps every 0.01 seconds for about one second of game time; it usually takes longer
		// because waits cannot be shorter than a frame.
		while(timeCurrent <=timeMax){
			
			yield return new WaitForSeconds(0.01f);
			timeCurrent += 0.01f;
			gameObject.transform.position += Vector3.up *0.3f;
			gameObject.transform.localScale  += vScale;
			Color textcolor = txtText.color;
			// Alpha drops by 3/255 per step, so the text has faded out after 85 steps.
			textcolor.a -= 3f / 255;
			txtText.color = textcolor;
		}

		eventEndEffect();
		
	}
	
	public void eventEndEffect(){
		timeCurrent = 0;
		gameObject.SetActive(false);
	}
}
