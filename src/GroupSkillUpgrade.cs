/*
 * Drives one skill row on the upgrade screen. It shows the skill level on a SliderUpgrade bar and
 * the coin and gem price of the next upgrade in its child CoinBar and CoinGem. setStateCurrent
 * resolves the children lazily, so it can be called before Start. The show and hide methods toggle
 * the parents of those price texts.
 */
using UnityEngine;

public class GroupSkillUpgrade : MonoBehaviour
{
    private CoinBar textCoinUpgrade;
    private CoinGem textGemUpgrade;
    private SliderUpgrade sliderUpgrade;
    // Use this for initialization
    void Start()
    {
        initComponent();
    }

    public void setStateCurrent(int levelUpgrade)
    {
        initComponent();
        // Level 5 or higher is the maximum: the bar stays at 5 and both prices read "MAX".
        if (levelUpgrade >= 5)
        {
            sliderUpgrade.setBarUpgrade(5);
            textCoinUpgrade.setText("MAX");
            textGemUpgrade.setText("MAX");
        }
        else
        {
            sliderUpgrade.setBarUpgrade(levelUpgrade);
            // Price is (level + 1) times the constant, the same formula UIGameUpgrade charges.
            // Level 2, for example, shows 3 × CONSTRAINS_MONEY.
            textCoinUpgrade.setValueCoinCurrent(levelUpgrade * ConstrainsUI.CONSTRAINS_MONEY + ConstrainsUI.CONSTRAINS_MONEY);
            textGemUpgrade.setValueCoinCurrent(levelUpgrade * ConstrainsUI.CONSTRAINS_GEM + ConstrainsUI.CONSTRAINS_GEM);
        }
    }

    private void initComponent()
    {
        if (textCoinUpgrade == null)
        {
            textCoinUpgrade = gameObject.GetComponentInChildren<CoinBar>();
        }
        if (textGemUpgrade == null)
        {
            textGemUpgrade = gameObject.GetComponentInChildren<CoinGem>();
        }

        if (sliderUpgrade == null)
        {
            sliderUpgrade = gameObject.GetComponentInChildren<SliderUpgrade>();
        }
    }

    /// <summary>
    /// Needs the children resolved first, through Start or setStateCurrent.
    /// </summary>
    public void showButtonUpgrade()
    {
        textCoinUpgrade.gameObject.transform.parent.gameObject.SetActive(true);
        textGemUpgrade.gameObject.transform.parent.gameObject.SetActive(true);
    }

    public void hideButtonUpgrade()
    {
        textCoinUpgrade.gameObject.transform.parent.gameObject.SetActive(false);
        textGemUpgrade.gameObject.transform.parent.gameObject.SetActive(false);
    }
}
