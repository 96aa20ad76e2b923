/*
 * Drives one level button on the level-select screen. It shows the level number with zero to three
 * stars or a lock, and loads that level's scene when clicked. setStar stores the level number and
 * updates the images, and button_levelclick later reads that number. Before loading, the click
 * checks two things in order: whether any turns remain, then whether the level is locked.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonLevel : MonoBehaviour
{
    private Text textLevel;

    private GameObject star1;
    private GameObject star2;
    private GameObject star3;
    private GameObject imglock;
    /// <summary>
    /// The level number is used three ways: as the label text, as the suffix of the saved-progress
    /// key, and as the suffix of the scene name.
    /// </summary>
    private int levelnumber = 1;

    // Use this for initialization
    void Start()
    {
        initComponent();
    }

    public void setStar(int levelnumber, int star)
    {
        this.levelnumber = levelnumber;
        // setStar can run before Start, for example on a freshly instantiated button, so the child
        // references are resolved here first.
        initComponent();
        textLevel.text = levelnumber + "";
        // -1 means locked (lock shown, no stars), and 0 to 3 shows that many stars. Any other
        // value leaves the images as they were.
        switch (star)
        {
            case -1:
                star1.SetActive(false);
                star2.SetActive(false);
                star3.SetActive(false);
                imglock.SetActive(true);
                break;
            case 0:
                star1.SetActive(false);
                star2.SetActive(false);
                star3.SetActive(false);
                imglock.SetActive(false);
                break;
            case 1:
                star1.SetActive(true);
                star2.SetActive(false);
                star3.SetActive(false);
                imglock.SetActive(false);
                break;
            case 2:
                star1.SetActive(true);
                star2.SetActive(true);
                star3.SetActive(false);
                imglock.SetActive(false);
                break;
            case 3:
                star1.SetActive(true);
                star2.SetActive(true);
                star3.SetActive(true);
                imglock.SetActive(false);
                break;
        }

    }

    /// <summary>
    /// Each lookup runs only while its field is null, so repeated calls do no extra work. The
    /// children must carry these exact names, or the .gameObject access throws.
    /// </summary>
    public void initComponent()
    {
        if (textLevel == null)
        {
            textLevel = gameObject.GetComponentInChildren<Text>();
        }

        if (imglock == null)
        {
            imglock = gameObject.transform.FindChild("Image_lock").gameObject;
        }


        if (star1 == null)
        {
            star1 = gameObject.transform.FindChild("Image_star1").gameObject;
        }

        if (star2 == null)
        {
            star2 = gameObject.transform.FindChild("Image_star2").gameObject;
        }

        if (star3 == null)
        {
            star3 = gameObject.transform.FindChild("Image_star3").gameObject;
        }
    }

    public void button_levelclick()
    {
        // With no turns left, the click opens the purchase flow and stops, so neither the lock
        // check nor the load happens.
        if (UtilsUI.numcurrentTurn <= 0)
        {
            Debug.Log("show inapp");
            TurnPlays trunP = FindObjectOfType<TurnPlays>();
            trunP.button_addCart();
            return;
        }

        // A saved value of -1 marks the level as locked, and clicking it does nothing.
        if (DataUI.getIPlayPref(DataUI.LEVEL_KEY + levelnumber) == -1)
        {
            return;
        }
        // The selection is stored statically so that the gameplay scene and the next-level logic
        // know which level is running. For example, level 3 loads the scene "Lever3".
        UtilsUI.levelSelect = levelnumber;
        Application.LoadLevel("Lever" + UtilsUI.levelSelect);
    }
}
