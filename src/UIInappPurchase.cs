/*
 * Shown when the player lacks gems. It opens and closes panel_notGem, and its three buttons ask
 * SoomlaControl to buy a store product by item id. updateGem refreshes an optional gem label from
 * the saved gem count.
 */
using UnityEngine;
using Soomla.Store;
public class UIInappPurchase : MonoBehaviour
{
    public CoinBar coinGem;
    // add button call back in inspector
    public GameObject panel_notGem;
    // Use this for initialization
    void Start()
    {

    }

    public void button_exitInapp()
    {
        panel_notGem.SetActive(false);
    }

    public void button_showPanelInApp()
    {
        panel_notGem.SetActive(true);
    }

    public void button_buyMoney1()
    {
        SoomlaControl.buyItem(StoreAsset.PRODUCT_SELL.ItemId);
    }

    public void button_buyMoney2()
    {
        SoomlaControl.buyItem(StoreAsset.PRODUCT_SELL2.ItemId);
    }

    public void button_buyMoney3()
    {
        SoomlaControl.buyItem(StoreAsset.PRODUCT_SELL3.ItemId);
    }

    public void updateGem()
    {
        // The label is optional, so scenes without one can still call this.
        if (coinGem != null)
        {
            coinGem.setValueCoinCurrent(DataUI.getIPlayPref(DataUI.GEM));
        }
    }
}
