/*
 * Writes a number or a string into the Text on this object. Both setters fetch the Text if Start
 * has not run yet, so they work right after the object is created or activated.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinGem : MonoBehaviour {

    private Text coinBar;
    // Use this for initialization
    void Start()
    {
        coinBar = gameObject.GetComponent<Text>();
    }

    public void setValueCoinCurrent(int value)
    {
        if (coinBar == null)
        {
            coinBar = gameObject.GetComponent<Text>();
        }
        coinBar.text = value + "";
    }

    public void setText(string text)
    {
        if (coinBar == null)
        {
            coinBar = gameObject.GetComponent<Text>();
        }
        coinBar.text = text;
    }
}
