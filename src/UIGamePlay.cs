/*
 * Runs the in-level UI. It tracks whether the scene is a bonus level, counts games, handles the
 * reload, menu and next-level buttons, and shows the win or lose panel. It shares static UtilsUI
 * state across scenes: gamerun stays true while playing and is cleared on a win or loss.
 * TurnPlays.isSub is raised when a turn should be consumed. After every fourth game, an AdMob
 * interstitial is shown.
 */
using UnityEngine;
using System.Collections;

public class UIGamePlay : MonoBehaviour
{
    public PanelWin panelWin;

    public PanelLose panelLose;

    private int idBonus;

    void Awake()
    {
        // button_nextlevel writes CHECKBONUS before loading a bonus scene; any nonzero value marks
        // this scene as a bonus.
        idBonus = DataUI.getIPlayPref(DataUI.CHECKBONUS);
        if (idBonus == 0)
        {
            UtilsUI.isBonus = false;
        }
        else {
            UtilsUI.isBonus = true;
        }
        
    }

    void Start()
    {
        UtilsUI.gamerun = true;
        // Counts every scene start, reloads included, and sets how often ads appear.
        UtilsUI.gamesPlayed++;
    }

    public void button_reload()
    {
        Debug.Log("reload");
         
        // With no turns left, reload opens the purchase flow instead.
        if (UtilsUI.numcurrentTurn <= 0)
        {
            TurnPlays trunP = FindObjectOfType<TurnPlays>();
            trunP.button_addCart();
            return;
        }

        // Leaving a regular level mid-run costs a turn; bonus levels are free. After a win or loss
        // gamerun is false, so the turn is not charged twice.
        if (UtilsUI.gamerun && UtilsUI.isBonus == false) {
            TurnPlays.isSub = true;
        }

        Application.LoadLevel(Application.loadedLevel);
    }

    public void button_menu()
    {
        if (UtilsUI.gamerun && UtilsUI.isBonus == false)
        {
            TurnPlays.isSub = true;
        }
        Application.LoadLevel("GameSelectLevel");
    }

    public void button_option()
    {

    }

    public void button_nextlevel()
    {
        Debug.Log("neck : "+ UtilsUI.isCheckGuide);
        // Set when the run was started from the bonus-select screen, so the player goes back
        // there.
        if (UtilsUI.checkClickBonus)
        {
                Application.LoadLevel("GameSelectBounes");
        }
        else
        {
            // After the last level the player returns to level select.
            if (UtilsUI.levelSelect + 1 > ConstrainsUI.MAX_LEVEL)
            {
                Application.LoadLevel("GameSelectLevel");
                return;
            }

            int numberTemp;
            // Every fifth level opens its bonus once. After level 10, numberTemp is 2: unless
            // bonus key 2 is already 1, it is set to 1, CHECKBONUS becomes 1, and the bonus scene
            // loads. Later passes skip this branch.
            numberTemp = UtilsUI.levelSelect / 5;
            if (UtilsUI.levelSelect % 5 == 0 && DataUI.getIPlayPref(DataUI.LEVEL_BONUS_KEY + numberTemp) != 1)
            {
                DataUI.setIPlayPref(DataUI.LEVEL_BONUS_KEY + numberTemp, 1);

                DataUI.setIPlayPref(DataUI.CHECKBONUS, 1);
                Application.LoadLevel("bonus" + UtilsUI.levelSelect / UtilsUI.idLevelBonus);

            }
            else
            {
                DataUI.setIPlayPref(DataUI.CHECKBONUS, 0);
                // After level 4, while the guide flag is 0, the upgrade screen loads first.
                // levelSelect stays 4, and UIGameUpgrade.button_goSelectLevel advances it.
                if (UtilsUI.levelSelect == 4 && PlayerPrefs.GetInt("isCheckGuide") == 0)
                {
                    Application.LoadLevel("GameUpgrade");
                    return;
                }
                UtilsUI.levelSelect++;
                Debug.Log("reload");
                Application.LoadLevel("Lever" + UtilsUI.levelSelect);
            }
            // Not reached on the early returns above.
            UtilsUI.checkClickBonus = false;

        }
    }

    public void button_shareFB()
    {
      
    }

    public void showPanelLose()
    {
		// A loss always consumes a turn, on bonus levels too.
		TurnPlays.isSub = true;
        UtilsUI.gamerun = false;
        panelLose.showPanelLose();

        CheckShowFullBanner();
       
    }

    public void showPanelWin(int _currentLevel, int _numStar, int _score, int _bestScore)
    {
        Debug.Log("wingame");
        UtilsUI.gamerun = false;
        panelWin.showPanelWin(_currentLevel, _numStar, _score, _bestScore);

        CheckShowFullBanner();

    }

    public void changeCoinCurrent(int value)
    {
        CoinBar textcurrent = gameObject.GetComponentInChildren<CoinBar>();
        textcurrent.setValueCoinCurrent(value);
    }
    public void loseLifeBar(float percent)
    {
        SliderLife sliderLifecar = gameObject.GetComponentInChildren<SliderLife>();
        sliderLifecar.loseValueSliderLife(percent);
    }


    //checkshow full banner admob
    public void CheckShowFullBanner()
    {
        Debug.Log("gamePlayed: " + UtilsUI.gamesPlayed);
        // Fires after the 4th, 8th, 12th game and so on.
        if (UtilsUI.gamesPlayed > 0 && (UtilsUI.gamesPlayed % 4) == 0)
        {
            //Show Ad Admob interstitial
            StartCoroutine(showFullBannerAdmob());
        }
    }
    IEnumerator showFullBannerAdmob()
    {
        // The one-second delay lets the result panel appear before the ad.
        yield return new WaitForSeconds(1f);
        AdsManager.ShowInterstitialAdmob();
    }
}
