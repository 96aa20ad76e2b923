/*
 * Raises a one-shot flag that SoundManager plays and then clears.
 */
using UnityEngine;

public class ButtonClickSound : MonoBehaviour {
   
    public void Play()
    {
        SoundManager.isButtonClick = true;
    }
}
