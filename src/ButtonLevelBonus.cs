/*
 * Drives one bonus-level button. It shows the number with one star or a lock. If the bonus is
 * unlocked, clicking loads its scene; otherwise a dialog names the regular level that unlocks it.
 * setStar stores the number, and the click reads it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonLevelBonus : MonoBehaviour
{
    private Text textLevel;

    private GameObject gstar;
    private GameObject imglock;
    private int levelnumber = 1;

    public GameObject dialogNotCompleteBonus;
    public Text textNotCompleteBonus;


    string textdialog = "Bonus level is unlocked after completing level ";
    // Use this for initialization
    void Start()
    {
        initComponent();
        
    }

    /// <summary>
    /// -1 shows the lock, 0 shows neither image, and 1 shows the star. Other values leave the
    /// images unchanged.
    /// </summary>
    public void setStar(int levelnumber, int star)
    {
        this.levelnumber = levelnumber;
        initComponent();
        textLevel.text = levelnumber + "";
        switch (star)
        {
            case -1:
                gstar.SetActive(false);
                imglock.SetActive(true);
                break;
            case 0:
                gstar.SetActive(false);
                imglock.SetActive(false);
                break;
            case 1:
                gstar.SetActive(true);
                imglock.SetActive(false);
                break;

        }
    }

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

        if (gstar == null)
        {
            gstar = gameObject.transform.FindChild("Image_star1").gameObject;
        }

    }

    public void button_levelclick()
    {
        // Any saved value other than -1 counts as unlocked.
        if (DataUI.getIPlayPref(DataUI.LEVEL_BONUS_KEY + levelnumber) != -1)
        {
            
            UtilsUI.levelSelectBonus = levelnumber;
            Application.LoadLevel("bonus" + UtilsUI.levelSelectBonus);
            // levelSelect becomes idLevelBonus times the bonus number. checkClickBonus makes
            // UIGamePlay.button_nextlevel return to the bonus-select screen instead of advancing.
            UtilsUI.levelSelect = (UtilsUI.idLevelBonus)* (UtilsUI.levelSelectBonus);

            UtilsUI.checkClickBonus = true;

        }
        else
        {
            // Bonuses unlock every fifth level, so bonus 2 tells the player to complete level 10.
            button_dialogCompleteLevel(levelnumber * 5);
        }
       
    }

    public void button_dialogCompleteLevel(int level)
    {
        textNotCompleteBonus.text = textdialog + level;
        dialogNotCompleteBonus.SetActive(true);
    }



        
}
