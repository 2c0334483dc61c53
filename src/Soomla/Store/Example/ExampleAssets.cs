/*
 * Describes the store catalogue handed to Soomla: eight non-consumable items, each bought once
 * through the platform market for 0.99, and no virtual currencies, goods, packs or categories.
 * Each static item pairs a display name, description and item id with a MarketItem built from one
 * of the product id constants. GetNonConsumableItems returns all eight in a fixed order, while the
 * other getters return empty arrays.
 */
using Soomla.Store;


namespace Soomla.Store.Example
{
    /// <summary>
    /// This is the implementation of the <c>IStoreAssets</c> interface.
    /// This class defines the different assets that are supported in the game, in terms
    /// of virtual currencies, virtual categories and virtual goods to be sold for real money.
    /// Use this class to modify as well as initialize the StoreInfo system to
    /// represent your store's content description.
    /// </summary>
    public class ExampleAssets : IStoreAssets
    {

        /** Static Final Members **/

        public const string REMOVE_ADS_PRODUCT_ID = "removeads";
        /// <summary>
        /// Each constant is the market product id for one MarketItem below; the item id given to
        /// the matching NonConsumableItem repeats the same text as a separate literal, so a change
        /// must be made in both places.
        /// </summary>
        public const string IAP_BELL204_PRODUCT_ID = "bell204";
        public const string IAP_BELL204POLICE_PRODUCT_ID = "bell204police";
        public const string IAP_EurocopterAC350_PRODUCT_ID = "eurocopterac350";
        public const string IAP_EurocopterEC135_PRODUCT_ID = "eurocopterec135";
        public const string IAP_SH60_PRODUCT_ID = "sh60";
        public const string IAP_MI24_PRODUCT_ID = "mi24";
        public const string IAP_BoeingV22Osprey_PRODUCT_ID = "boeingV22osprey";

        /// <summary>
        /// Arguments are display name, description, item id and purchase type; NONCONSUMABLE marks
        /// the market item as bought once rather than used up.
        /// </summary>
        public static NonConsumableItem REMOVE_ADS_NONCOINS = new NonConsumableItem(
                "RemoveADS",
                "This will remove all Ads.",
                "removeads",
                new PurchaseWithMarket(new MarketItem(REMOVE_ADS_PRODUCT_ID, MarketItem.Consumable.NONCONSUMABLE, 0.99)));

        /// <summary>
        /// The items below follow the same pattern, each with its own product id constant and the
        /// same 0.99 price.
        /// </summary>
        public static NonConsumableItem IAP_BELL204_NONCOINS = new NonConsumableItem(
                "Bell204",
                "This will crack Bell204.",
                "bell204",
                new PurchaseWithMarket(new MarketItem(IAP_BELL204_PRODUCT_ID, MarketItem.Consumable.NONCONSUMABLE, 0.99)));

        public static NonConsumableItem IAP_BELL204POLICE_NONCOINS = new NonConsumableItem(
                "Bell204Poice",
                "This will crack Bell204Police.",
                "bell204police",
                new PurchaseWithMarket(new MarketItem(IAP_BELL204POLICE_PRODUCT_ID, MarketItem.Consumable.NONCONSUMABLE, 0.99)));

        public static NonConsumableItem IAP_EurocopterAC350_NONCOINS = new NonConsumableItem(
                "EurocopterAC350",
                "This will crack EurocopterAC350.",
                "eurocopterac350",
                new PurchaseWithMarket(new MarketItem(IAP_EurocopterAC350_PRODUCT_ID, MarketItem.Consumable.NONCONSUMABLE, 0.99)));

        public static NonConsumableItem IAP_EurocopterEC135_NONCOINS = new NonConsumableItem(
                "EurocopterEC135",
                "This will crack EurocopterEC135.",
                "eurocopterec135",
                new PurchaseWithMarket(new MarketItem(IAP_EurocopterEC135_PRODUCT_ID, MarketItem.Consumable.NONCONSUMABLE, 0.99)));

        public static NonConsumableItem IAP_SH60_NONCOINS = new NonConsumableItem(
                "SH60",
                "This will crack SH60.",
                "sh60",
                new PurchaseWithMarket(new MarketItem(IAP_SH60_PRODUCT_ID, MarketItem.Consumable.NONCONSUMABLE, 0.99)));

        public static NonConsumableItem IAP_MI24_NONCOINS = new NonConsumableItem(
                "MI24",
                "This will crack MI24.",
                "mi24",
                new PurchaseWithMarket(new MarketItem(IAP_MI24_PRODUCT_ID, MarketItem.Consumable.NONCONSUMABLE, 0.99)));

        public static NonConsumableItem IAP_BoeingV22Osprey_NONCOINS = new NonConsumableItem(
                "BoeingV22Osprey",
                "This will crack BoeingV22Osprey.",
                "boeingV22osprey",
                new PurchaseWithMarket(new MarketItem(IAP_BoeingV22Osprey_PRODUCT_ID, MarketItem.Consumable.NONCONSUMABLE, 0.99)));
        

        /** IStoreAssets Implementation **/

        public int GetVersion()
        {
            // A constant version, so StoreInfo receives the same number for this asset set every
            // time.
            return 0;
        }

        public VirtualCurrency[] GetCurrencies()
        {
            // With no currencies here, no item can be bought with virtual coins; every purchase in
            // this catalogue goes through the market.
            return new VirtualCurrency[]{
			};
        }


        /// <summary>
        /// No virtual goods are defined; everything sold is in GetNonConsumableItems.
        /// </summary>
        public VirtualGood[] GetGoods()
        {
			return new VirtualGood[] {
			};
        }

        public VirtualCurrencyPack[] GetCurrencyPacks()
        {
			return new VirtualCurrencyPack[]{
			};
        }


        public VirtualCategory[] GetCategories()
        {
			return new VirtualCategory[]{
			};
        }

        /// <summary>
        /// The same static instances are returned on every call, so any state held on them is
        /// shared between callers.
        /// </summary>
        public NonConsumableItem[] GetNonConsumableItems()
        {
            return new NonConsumableItem[]{
                REMOVE_ADS_NONCOINS,
                IAP_BELL204_NONCOINS,
                IAP_BELL204POLICE_NONCOINS,
                IAP_EurocopterAC350_NONCOINS,
                IAP_EurocopterEC135_NONCOINS,
                IAP_SH60_NONCOINS,
                IAP_MI24_NONCOINS,
                IAP_BoeingV22Osprey_NONCOINS,
            };
        }
    }
}
