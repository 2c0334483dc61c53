// Stand-in for the Soomla store SDK, a billing service that is not rebuilt here: it holds the
// game's store items and an inventory in memory. Its market answers unpaid, so a purchase gives
// nothing; only a test's own call (Market.RecordPaid) can record a product as paid.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Soomla.Store
{
    public interface IStoreAssets
    {
        int GetVersion();
        VirtualCurrency[] GetCurrencies();
        VirtualGood[] GetGoods();
        VirtualCurrencyPack[] GetCurrencyPacks();
        VirtualCategory[] GetCategories();
        NonConsumableItem[] GetNonConsumableItems();
    }

    public class VirtualCurrency { }

    public class VirtualGood { }

    public class VirtualCurrencyPack { }

    public class VirtualCategory { }

    public class MarketItem
    {
        public enum Consumable { NONCONSUMABLE }

        internal readonly string productId;

        public MarketItem(string productId, Consumable consumable, double price)
        {
            this.productId = productId;
        }
    }

    public class PurchaseWithMarket
    {
        internal readonly MarketItem marketItem;

        public PurchaseWithMarket(MarketItem marketItem)
        {
            this.marketItem = marketItem;
        }
    }

    public class NonConsumableItem
    {
        public readonly string ItemId;
        internal readonly string productId;

        public NonConsumableItem(string name, string description, string itemId, PurchaseWithMarket purchaseType)
        {
            ItemId = itemId;
            productId = purchaseType.marketItem.productId;
        }
    }

    public static class StoreEvents
    {
        public static Action OnSoomlaStoreInitialized = delegate { };
    }

    public static class SoomlaStore
    {
        internal static readonly List<NonConsumableItem> items = new List<NonConsumableItem>();

        /// <summary>
        /// Takes the assets' items, then raises OnSoomlaStoreInitialized.
        /// </summary>
        public static void Initialize(IStoreAssets assets)
        {
            items.Clear();
            items.AddRange(assets.GetNonConsumableItems());
            StoreEvents.OnSoomlaStoreInitialized();
        }

        /// <summary>
        /// Gives the inventory each item whose product the market has recorded as paid.
        /// </summary>
        public static void RestoreTransactions()
        {
            foreach (NonConsumableItem item in items)
            {
                if (Market.paid.Contains(item.productId)) StoreInventory.owned.Add(item.ItemId);
            }
        }
    }

    public static class StoreInfo
    {
        public static List<NonConsumableItem> GetNonConsumableItems()
        {
            return new List<NonConsumableItem>(SoomlaStore.items);
        }
    }

    public static class StoreInventory
    {
        internal static readonly HashSet<string> owned = new HashSet<string>();

        /// <summary>
        /// Asks the market for the item's product; the inventory gets the item only when it is paid.
        /// </summary>
        public static void BuyItem(string itemId)
        {
            NonConsumableItem item = SoomlaStore.items.Find(i => i.ItemId == itemId);
            if (item == null) throw new ArgumentException("The store holds no item " + itemId);
            if (Market.Purchase(item.productId)) owned.Add(itemId);
        }

        public static bool NonConsumableItemExists(string itemId)
        {
            return owned.Contains(itemId);
        }
    }

    /// <summary>
    /// The market the store buys from. It answers unpaid unless a test has recorded the product
    /// as paid.
    /// </summary>
    internal static class Market
    {
        internal static readonly HashSet<string> paid = new HashSet<string>();

        internal static void RecordPaid(string productId)
        {
            paid.Add(productId);
        }

        internal static bool Purchase(string productId)
        {
            bool isPaid = paid.Contains(productId);
            Debug.Log("Market: " + productId + (isPaid ? " is paid" : " is not paid; nothing is given"));
            return isPaid;
        }

        /// <summary>
        /// Empties the store, its inventory and the market's records, for a test's fresh start.
        /// </summary>
        internal static void Reset()
        {
            paid.Clear();
            StoreInventory.owned.Clear();
            SoomlaStore.items.Clear();
            StoreEvents.OnSoomlaStoreInitialized = delegate { };
        }
    }
}
