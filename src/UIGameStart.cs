/*
 * Runs the title screen. Awake initializes the saved keys and reads the guide flag. Play loads the
 * upgrade screen when the flag is nonzero, and level select otherwise.
 */
using UnityEngine;

public class UIGameStart : MonoBehaviour {

    void Awake()
    {
        DataUI.initKey();
        if (PlayerPrefs.GetInt("isCheckGuide") == 0)
        {
            UtilsUI.isCheckGuide = false;
        }
        else
        {
            UtilsUI.isCheckGuide = true;
        }
    }
    public void button_play()
    {
        if (UtilsUI.isCheckGuide)
        {
            Application.LoadLevel("GameUpgrade");
        }
        else {
            Application.LoadLevel("GameSelectLevel");
        }
        
    }
}
