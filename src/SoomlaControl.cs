/*
 * Initializes the Soomla store with a StoreAsset when the scene starts and creates a handler for
 * its store events. buyItem passes an item ID straight to StoreInventory.BuyItem.
 */
using UnityEngine;
using Soomla.Store;

public class SoomlaControl : MonoBehaviour {
	
	
    // Use this for initialization
    void Start()
    {
		
        SoomlaStore.Initialize(new StoreAsset());
        // The constructor subscribes this object to the static StoreEvents, so the delegates keep
        // it alive after the local variable goes out of scope. Each Start adds another full set of
        // subscriptions.
        StoreEventHandler eventHandler = new StoreEventHandler();
    }
	
    public static void buyItem(string itemID)
    {
        Debug.Log("demo");
        // No result is read here. Any outcome would reach the handlers below.
        StoreInventory.BuyItem(itemID);
    }

}

/// <summary>
/// Subscribes to nineteen store events. Every handler body is empty, so events arrive but change
/// nothing.
/// </summary>
public class StoreEventHandler
{
    public StoreEventHandler()
    {
        StoreEvents.OnMarketPurchase += onMarketPurchase;
        StoreEvents.OnMarketRefund += onMarketRefund;
        StoreEvents.OnItemPurchased += onItemPurchased;
        StoreEvents.OnGoodEquipped += onGoodEquipped;
        StoreEvents.OnGoodUnEquipped += onGoodUnequipped;
        StoreEvents.OnGoodUpgrade += onGoodUpgrade;
        StoreEvents.OnBillingSupported += onBillingSupported;
        StoreEvents.OnBillingNotSupported += onBillingNotSupported;
        StoreEvents.OnMarketPurchaseStarted += onMarketPurchaseStarted;
        StoreEvents.OnItemPurchaseStarted += onItemPurchaseStarted;
        StoreEvents.OnUnexpectedErrorInStore += onUnexpectedErrorInStore;
        StoreEvents.OnCurrencyBalanceChanged += onCurrencyBalanceChanged;
        StoreEvents.OnGoodBalanceChanged += onGoodBalanceChanged;
        StoreEvents.OnMarketPurchaseCancelled += onMarketPurchaseCancelled;
        StoreEvents.OnRestoreTransactionsStarted += onRestoreTransactionsStarted;
        StoreEvents.OnRestoreTransactionsFinished += onRestoreTransactionsFinished;
        StoreEvents.OnSoomlaStoreInitialized += onSoomlaStoreInitialized;
        StoreEvents.OnIabServiceStarted += onIabServiceStarted;
        StoreEvents.OnIabServiceStopped += onIabServiceStopped;
    }

    /// <summary>
    /// Gets the item, payload and extra store data. Nothing is granted or recorded.
    /// </summary>
    public void onMarketPurchase(PurchasableVirtualItem pvi, string payload, System.Collections.Generic.Dictionary<string, string> extra)
    {
    }

    public void onMarketRefund(PurchasableVirtualItem pvi)
    {
    }

    public void onItemPurchased(PurchasableVirtualItem pvi, string payload)
    {
    }

    public void onGoodEquipped(EquippableVG good)
    {
    }

    public void onGoodUnequipped(EquippableVG good)
    {
    }

    public void onGoodUpgrade(VirtualGood good, UpgradeVG currentUpgrade)
    {
    }

    public void onBillingSupported()
    {
    }

    public void onBillingNotSupported()
    {
    }

    public void onMarketPurchaseStarted(PurchasableVirtualItem pvi)
    {
    }

    public void onItemPurchaseStarted(PurchasableVirtualItem pvi)
    {
    }

    public void onMarketPurchaseCancelled(PurchasableVirtualItem pvi)
    {
    }

    public void onUnexpectedErrorInStore(string message)
    {
    }

    /// <summary>
    /// The new balance and the amount added are both ignored.
    /// </summary>
    public void onCurrencyBalanceChanged(VirtualCurrency virtualCurrency, int balance, int amountAdded)
    {
    }

    public void onGoodBalanceChanged(VirtualGood good, int balance, int amountAdded)
    {
    }

    public void onRestoreTransactionsStarted()
    {
    }

    /// <summary>
    /// The success flag is ignored.
    /// </summary>
    public void onRestoreTransactionsFinished(bool success)
    {
    }

    public void onSoomlaStoreInitialized()
    {
    }

    public void onIabServiceStarted()
    {
    }

    public void onIabServiceStopped()
    {
    }
}
