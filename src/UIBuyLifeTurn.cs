/*
 * Sells one extra turn for gems. Showing the panel refreshes the gem label. Buying deducts gem_tru
 * gems and sets TurnPlays.isAdd; with too few gems, it opens the in-app purchase flow through
 * TurnPlays instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIBuyLifeTurn : MonoBehaviour
{

    public Text gem;
    /// <summary>
    /// Each turn costs 5 gems.
    /// </summary>
    int gem_tru = 5;
    // Use this for initialization
    void Start()
    {

    }

    public void showBuyLife()
    {
        this.gameObject.SetActive(true);
        gem.text = DataUI.getIPlayPref(DataUI.GEM) + "";
    }

    public void hideBuyLife()
    {
        this.gameObject.SetActive(false);
    }

    public void button_buyLife()
    {
        int life = DataUI.getIPlayPref(DataUI.CurrentTurn);

        // At or above the turn limit the button does nothing, and no gems are spent.
        if (life < ConstrainsUI.NUMBER_MAX_LIFE)
        {
            if (DataUI.getIPlayPref(DataUI.GEM)>= gem_tru)
            {
                DataUI.setIPlayPref(DataUI.GEM, DataUI.getIPlayPref(DataUI.GEM) - gem_tru);

                lifeAdd();
                gem.text = DataUI.getIPlayPref(DataUI.GEM) + "";

            }
            else
            {
                TurnPlays tsb = FindObjectOfType<TurnPlays>();
                tsb.button_showInApp();
            }
        }
    }

    public void lifeAdd()
    {
        Debug.Log("lifeadd");
 
        // This only raises a flag; TurnPlays is left to add the turn.
        TurnPlays.isAdd = true;

    }
}
