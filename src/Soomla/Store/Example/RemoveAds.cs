/*
 * Offers a remove-ads purchase and a restore-purchases button, and owns the Soomla store setup
 * shared with IAPHelicopter. Start initializes the store once per run, and the store's callback
 * fills the static NonConsumableItems list. While global.bShowAds is true, Update polls every
 * secTime seconds; once item 0 is owned, it turns ads off, stores the RemoveAds flag and disables
 * itself. In a non-free build it disables itself at start.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Soomla.Store.Example
{
    public class RemoveAds : MonoBehaviour
    {
        public GUIStyle styleBtn;
        public Rect btnPosition;
        public GUIStyle styleBtnRestore;
        public Rect btnPositionRestore;
        public float secTime = 2;
        public float totTime;

        /// <summary>
        /// Shared store catalogue; it is null until the init callback runs, and index 0 is the
        /// remove-ads item.
        /// </summary>
        public static List<NonConsumableItem> NonConsumableItems = null;

        void Start()
        {
            
            
            if (PlayerPrefs.GetInt(global.APP_NAME + "_FreeVersion") == 1 && global.bInitSoomla)
            {
                // The handler is attached before Initialize so the init event is not missed;
                // flipping bInitSoomla keeps later scene loads from initializing again or adding a
                // second handler.
                StoreEvents.OnSoomlaStoreInitialized += onSoomlaStoreIntitialized;
                SoomlaStore.Initialize(new ExampleAssets());
                global.bInitSoomla =! global.bInitSoomla;
            }
            // GetInt returns 0 for a missing key, so an unset flag also disables the component.
            if (PlayerPrefs.GetInt(global.APP_NAME + "_FreeVersion") == 0) GetComponent<RemoveAds>().enabled = false;
            
            
            
        }

        public void onSoomlaStoreIntitialized()
        {

            NonConsumableItems = StoreInfo.GetNonConsumableItems();
        
        }

        /// <summary>
        /// Checks If Non-Consumable Item purchased? is Load
        /// </summary>
        void Update()
        {
            if (Time.timeSinceLevelLoad > totTime && global.bShowAds)
            {

                CheckIAP_PurchaseStatus_RemoveAds();

                totTime = Time.timeSinceLevelLoad + secTime;
            }
        }

        private void CheckIAP_PurchaseStatus_RemoveAds()
        {
            if (NonConsumableItems != null)
            {
  
                    NonConsumableItem item = NonConsumableItems[0];
                    if (StoreInventory.NonConsumableItemExists(item.ItemId))
                    {
                        global.bShowAds = false;
                        PlayerPrefs.SetInt(global.APP_NAME + "_RemoveAds", 1);

                        GetComponent<RemoveAds>().enabled = false;
                    }

            }
 
            
                
        }

        private void OnGUI()
        {

            // The remove-ads button hides once the flag is 1; the restore button asks the store to
            // replay past purchases, which the ownership polls here and in IAPHelicopter can then
            // detect.
            if (PlayerPrefs.GetInt(global.APP_NAME + "_RemoveAds") != 1)
            {
                if (GUI.Button(new Rect(btnPosition.x * Screen.width, btnPosition.y * Screen.height, btnPosition.width * Screen.width, btnPosition.height * Screen.width), string.Empty, styleBtn))
                {
                    BuyItem(0);
                }
            }

            if (PlayerPrefs.GetInt(global.APP_NAME + "_FreeVersion") == 1) 
            {
            
                if (GUI.Button(new Rect(btnPositionRestore.x * Screen.width, btnPositionRestore.y * Screen.height, btnPositionRestore.width * Screen.width, btnPositionRestore.height * Screen.width), string.Empty, styleBtnRestore))
                {
                    SoomlaStore.RestoreTransactions();
                }
            }

        }
        /// <summary>
        /// Until the store has loaded the list, the lookup fails and is logged.
        /// </summary>
        private void BuyItem(int index)
        {


            try
            {
                NonConsumableItem good = NonConsumableItems[index];

                StoreInventory.BuyItem(good.ItemId); // NonConsumable

            }
            catch (System.Exception e)
            {
                Debug.Log("SOOMLA/UNITY ERROR : " + e.Message);
            }
    
        }
   }
}
