/*
 * Plays one-shot sounds requested through static flags. Any script may set a flag, and the next
 * Update plays the matching AudioSource and clears that flag. Each Sounds value is used as an
 * index into the AudioSource components on this object, so their order must match the enum.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

    public static bool isBackground = false;
    public static bool isStarHit;
    public static bool isCarHit1;
    public static bool isCarHit2;
    public static bool isButtonClick;
    public static bool isWin;
    public static bool isLose;
    public static bool isTiktak;

    AudioSource[] SoundList;
    public bool showClock = true;

    void Start()
    {
        SoundList = GetComponents<AudioSource>();
        print("sounds: " + SoundList.Length);
        // Shows or hides the TurnPlays clock, so TurnPlays.Instance must already exist when this
        // Start runs.
        TurnPlays.Instance.ActiveClock(showClock);
    }
	
	/// <summary>
	/// Several flags set in the same frame all play in that frame, in this fixed order.
	/// </summary>
	void Update () {
        if (isBackground)
        {
            Play(Sounds.Background);
            isBackground = false;
        }
        if (isStarHit)
        {
            Play(Sounds.StarHit);
            isStarHit = false;
        }
        if (isCarHit1)
        {
            Play(Sounds.CarHit1);
            isCarHit1 = false;
        }
        if (isCarHit2)
        {
            Play(Sounds.CarHit2);
            isCarHit2 = false;
        }
        if (isButtonClick)
        {
            Play(Sounds.ButtonClick);
            isButtonClick = false;
        }
        if (isLose)
        {
            Play(Sounds.Lose);
            isLose = false;
        }
        if (isWin)
        {
            Play(Sounds.Win);
            isWin = false;
        }
        if (isTiktak)
        {
            Play(Sounds.Tiktak);
            isTiktak = false;
        }
    }

    private void Play(Sounds sid)
    {
        int index = (int)sid;
        // An index past the end is skipped silently. For example, with 5 sources, value 6 plays
        // nothing.
        if (index < SoundList.Length)
            SoundList[index].Play();
    }

    private void Stop(Sounds sid)
    {
        int index = (int)sid;
        if (index < SoundList.Length)
            SoundList[index].Stop();
    }

    private void StopAll()
    {
        for (int i = 0; i < SoundList.Length; i++)
        {
            SoundList[i].Stop();
        }
    }
}
