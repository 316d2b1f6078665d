// Stand-in for the Soomla store; billing is not rebuilt. It sells the items of the assets it was started with
// and answers every purchase unpaid, so it raises no purchase event.
using System;
using System.Collections.Generic;

namespace Soomla.Store;

public interface IStoreAssets
{
    PurchasableVirtualItem[] GetGoods();
}

public class PurchasableVirtualItem
{
    public string ItemId;
    public PurchasableVirtualItem(string itemId) => ItemId = itemId;
}

public static class StoreEvents
{
    public static Action OnSoomlaStoreInitialized;
    public static Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase;
}

public static class SoomlaStore
{
    internal static IStoreAssets assets;

    public static void Initialize(IStoreAssets storeAssets)
    {
        assets = storeAssets;
        StoreEvents.OnSoomlaStoreInitialized?.Invoke();
    }
}

public static class StoreInventory
{
    public static void BuyItem(string itemId)
    {
        if (!Array.Exists(SoomlaStore.assets.GetGoods(), item => item.ItemId == itemId)) throw new Exception("No item with id " + itemId);
        Console.WriteLine("store: " + itemId + " not bought, unpaid");
    }
}
