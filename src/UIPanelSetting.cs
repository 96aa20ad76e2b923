/*
 * Shows and hides a settings panel that pauses play through the shared UtilsUI.gamerun flag. It
 * keeps a stored sound setting, the main camera's audio listener and the toggle in step.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPanelSetting : MonoBehaviour {
	public Toggle soundToggle;
	void Start () {
	}
	
	/// <summary>
	/// Acts as a switch: while the game runs, it pauses play and opens the panel; otherwise it
	/// closes the panel and resumes play.
	/// </summary>
	public void showSetting(){
		if (UtilsUI.gamerun) {
			UtilsUI.gamerun=false;
			gameObject.SetActive(true);	
			reloadSound();
		}
		else{
			this.hideSetting();
		}

	}
	public void hideSetting(){
		UtilsUI.gamerun=true;
		GameControl.checkDie=false;
		gameObject.SetActive(false);
	}
	public void reloadSound(){
		// A stored 0 means muted: the listener is turned off and the toggle shows on, so isOn
		// marks muting rather than sound.
		if(DataUI.getIPlayPref(DataUI.SOUND)==0)
		{
			print(DataUI.getIPlayPref(DataUI.SOUND)+" sound tat");
			Camera.main.GetComponent<AudioListener>().enabled = false;
			if (soundToggle != null) {
				soundToggle.isOn=true;
			}
		}
		else{
			Camera.main.GetComponent<AudioListener>().enabled = true;
			if (soundToggle != null) {
				soundToggle.isOn=false;
			}
		}
	}
	public void button_soundToggle(){
		hideSetting();
		if(DataUI.getIPlayPref(DataUI.SOUND)==0)
		{
			DataUI.setIPlayPref(DataUI.SOUND, 1);
			soundToggle.isOn=false;
		}
		else{
			DataUI.setIPlayPref(DataUI.SOUND, 0);
			soundToggle.isOn=true;
		}
		reloadSound ();
	}
}
