// Stand-in for the Soomla store (a billing service, not rebuilt here). It keeps the game's items by
// item id and answers every purchase as unpaid: started, then cancelled; it never completes one.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Soomla.Store
{
	public interface IStoreAssets
	{
		/// <summary>
		/// Soomla's IStoreAssets asks for a version, currencies, goods, currency packs and
		/// categories; this stub asks only for one flat item list.
		/// </summary>
		PurchasableVirtualItem[] GetItems();
	}

	public class PurchasableVirtualItem
	{
		public string Name;
		public string ItemId;
		/// <summary>
		/// Takes only a name and an item id here; Soomla's items also take a description and a
		/// purchase type.
		/// </summary>
		public PurchasableVirtualItem(string name, string itemId) { Name = name; ItemId = itemId; }
	}

	public class VirtualGood : PurchasableVirtualItem { public VirtualGood(string name, string itemId) : base(name, itemId) { } }
	public class EquippableVG : VirtualGood { public EquippableVG(string name, string itemId) : base(name, itemId) { } }
	public class UpgradeVG : VirtualGood { public UpgradeVG(string name, string itemId) : base(name, itemId) { } }
	public class VirtualCurrency { public string ItemId; }

	public static class SoomlaStore
	{
		internal static Dictionary<string, PurchasableVirtualItem> items = new Dictionary<string, PurchasableVirtualItem>();

		public static void Initialize(IStoreAssets assets)
		{
			foreach (var item in assets.GetItems()) items[item.ItemId] = item;
			StoreEvents.OnSoomlaStoreInitialized?.Invoke();
		}
	}

	public static class StoreInventory
	{
		/// <summary>Asks the billing for the item: an unknown id throws; a known one is started and cancelled (unpaid).</summary>
		public static void BuyItem(string itemId)
		{
			if (!SoomlaStore.items.TryGetValue(itemId, out var item))
				throw new ArgumentException("no store item with id " + itemId);
			Debug.Log("store: purchase started " + itemId);
			StoreEvents.OnMarketPurchaseStarted?.Invoke(item);
			Debug.Log("store: purchase cancelled " + itemId + " (billing stand-in: unpaid)");
			StoreEvents.OnMarketPurchaseCancelled?.Invoke(item);
		}
	}

	public static class StoreEvents
	{
		public static Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase;
		public static Action<PurchasableVirtualItem> OnMarketRefund;
		public static Action<PurchasableVirtualItem, string> OnItemPurchased;
		public static Action<EquippableVG> OnGoodEquipped;
		public static Action<EquippableVG> OnGoodUnEquipped;
		public static Action<VirtualGood, UpgradeVG> OnGoodUpgrade;
		public static Action OnBillingSupported;
		public static Action OnBillingNotSupported;
		public static Action<PurchasableVirtualItem> OnMarketPurchaseStarted;
		public static Action<PurchasableVirtualItem> OnItemPurchaseStarted;
		public static Action<string> OnUnexpectedErrorInStore;
		public static Action<VirtualCurrency, int, int> OnCurrencyBalanceChanged;
		public static Action<VirtualGood, int, int> OnGoodBalanceChanged;
		public static Action<PurchasableVirtualItem> OnMarketPurchaseCancelled;
		public static Action OnRestoreTransactionsStarted;
		public static Action<bool> OnRestoreTransactionsFinished;
		public static Action OnSoomlaStoreInitialized;
		public static Action OnIabServiceStarted;
		public static Action OnIabServiceStopped;
	}
}
