/*
 * Shows the win screen and records progress. showPanelWin activates the panel, saves the best
 * score and the level's best star count, and unlocks the next level. eventFinishPanel then runs a
 * coroutine that reveals the stars and counts the scores up. showPanelWin must run first, because
 * the coroutine reads the fields it sets.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PanelWin : MonoBehaviour {
    /// <summary>
    /// number_star indexes this array, so it must not exceed 3.
    /// </summary>
    public GameObject[] star = new GameObject[3];
    public Text text_score;

    public Text text_bestScore;

    private int number_star;

    private int score;

    private int best;

    // Use this for initialization
    void Start () {
	
	}

    public void eventFinishPanel() {
        StartCoroutine(effectSetStar());
    }

    public void showPanelWin(int _currentLevel, int _numStar, int _score, int _bestScore) {
        number_star = _numStar;
        score = _score;

       
        gameObject.SetActive(true);


        // The best score is a single global value, not one per level.
        if (_score > DataUI.getIPlayPref(DataUI.BESTSCORE))
        {
            DataUI.setIPlayPref(DataUI.BESTSCORE, _score);
        }

        int temp = DataUI.getIPlayPref(DataUI.LEVEL_KEY + _currentLevel);
        // Only a higher star count overwrites the saved one.
        if (_numStar > temp) {
            DataUI.setIPlayPref(DataUI.LEVEL_KEY + _currentLevel, _numStar);
        }

        if (_currentLevel < ConstrainsUI.MAX_LEVEL) {
            // Raising -1 to 0 unlocks the next level without touching any stars it already has.
            if (DataUI.getIPlayPref(DataUI.LEVEL_KEY + (_currentLevel+1)) < 0) {
                DataUI.setIPlayPref(DataUI.LEVEL_KEY + (_currentLevel+1), 0);
            }
        }
        // Read after the save, so it already includes this run's score.
        best = DataUI.getIPlayPref(DataUI.BESTSCORE);

    }

    IEnumerator effectSetStar() {

                for (int i = 0; i < number_star; i++)
                {
                    star[i].SetActive(true);
                    yield return new WaitForSeconds(0.3f);
                }          
        

        // The step is a tenth of the score, at least 1. A score of 250 counts 0, 25 … 250; a score
        // of 255 stops at 250, which is why the exact value is set afterwards.
        int temp = Mathf.Max(1, score / 10);
        for (int i = 0; i <= score; i+=temp) {

            text_score.text = i + "";
            yield return new WaitForSeconds(0.01f);
        }

        text_score.text = score + "";

        int temp2 = Mathf.Max(1, best / 10);
        for (int i = 0; i <= best; i += temp2)
        {

            text_bestScore.text = i + "";
            yield return new WaitForSeconds(0.01f);
        }

        text_bestScore.text = best + "";
    }
   
   
}
