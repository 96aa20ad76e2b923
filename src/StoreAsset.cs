using Soomla.Store;

/// <summary>
/// The game's store definition handed to SoomlaStore.Initialize: the three gem packs the shop sells.
/// </summary>
public class StoreAsset : IStoreAssets
{
	public static PurchasableVirtualItem PRODUCT_SELL = new PurchasableVirtualItem("Gem pack 1", "gem_pack_1");
	public static PurchasableVirtualItem PRODUCT_SELL2 = new PurchasableVirtualItem("Gem pack 2", "gem_pack_2");
	public static PurchasableVirtualItem PRODUCT_SELL3 = new PurchasableVirtualItem("Gem pack 3", "gem_pack_3");

	public PurchasableVirtualItem[] GetItems()
	{
		return new PurchasableVirtualItem[] { PRODUCT_SELL, PRODUCT_SELL2, PRODUCT_SELL3 };
	}
}
