using UnityEngine;

/// <summary>
/// Applies the saved sound setting when a scene loads and quits on Escape.
/// </summary>
public class SoundReloadScene : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // A stored SOUND of 0 mutes everything through the global listener volume; any other value
        // sets full volume.
        if (DataUI.getIPlayPref(DataUI.SOUND) == 0)
        {
            print(DataUI.getIPlayPref(DataUI.SOUND) + " sound tat");
            AudioListener.volume = 0;
        }
        else
        {
            AudioListener.volume = 1;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.Quit();
        }
    }
}
