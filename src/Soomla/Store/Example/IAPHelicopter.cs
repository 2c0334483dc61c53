/*
 * Gates one purchasable aircraft, identified by its GameObject name, on top of the Soomla store.
 * In the free version it polls the store for ownership and starts a purchase when the
 * "<name>_OnClick" PlayerPrefs flag is 1. Once the item is owned, it sets "IAP_<name>" to 1 and
 * loads the scene stored under "LoadLevel_<name>". It indexes the static
 * RemoveAds.NonConsumableItems list, which stays null until the store has initialized.
 */
using UnityEngine;

namespace Soomla.Store.Example
{
    public class IAPHelicopter : MonoBehaviour
    {
        /// <summary>
        /// Seconds between store polls. totTime holds the next poll time in seconds since level
        /// load, so a value of 0 polls on the first frame.
        /// </summary>
        public float secTime = 1;
        public float totTime;
        
        bool bLog;

        void Start()
        {

            
            // Names without a purchase ID, and any non-free build, are marked owned at once, and
            // the component switches itself off so no polling starts.
            if (GetPurchaseID(this.gameObject.name) < 0 || PlayerPrefs.GetInt(global.APP_NAME + "_FreeVersion") != 1)
            {
                PlayerPrefs.SetInt("IAP_" + this.gameObject.name, 1);
                GetComponent<IAPHelicopter>().enabled = false;

            }

        }

        /// <summary>
        /// Checks If Non-Consumable Item purchased? is Load
        /// </summary>
        void Update()
        {
            // Polls the store every secTime seconds while this aircraft is not owned.
            if (Time.timeSinceLevelLoad > totTime && PlayerPrefs.GetInt("IAP_" + this.gameObject.name) != 1)
            {
                CheckIAP_PurchaseStatus();
                totTime = Time.timeSinceLevelLoad + secTime;
            }

            // Once owned, the component disables itself; the click check below still runs this
            // frame, but its ownership test fails.
            if (PlayerPrefs.GetInt("IAP_" + this.gameObject.name) == 1) 
            {
                GetComponent<IAPHelicopter>().enabled = false;
                Debug.Log(this.gameObject.name + ".IAPHelicopter set to FALSE &&&&&&&&&&&&&&&&&&&&&&&&&&&");
            }

            if (PlayerPrefs.GetInt(this.gameObject.name + "_OnClick") == 1 && PlayerPrefs.GetInt("IAP_" + this.gameObject.name) != 1) 
            {
                // The flag is cleared before buying, so one click starts at most one purchase
                // attempt.
                PlayerPrefs.SetInt(this.gameObject.name + "_OnClick", 0);

                Debug.Log(GetPurchaseID(this.gameObject.name));
                BuyItem(GetPurchaseID(this.gameObject.name));
                

            }

        }

        private void BuyItem(int index)
        {


            try
            {
                // Until the store has loaded the list, this lookup fails and is logged below.
                NonConsumableItem good = RemoveAds.NonConsumableItems[index];
                PlayerPrefs.SetString("currentHelicopter" , "IAP_" + this.gameObject.name);
                PlayerPrefs.SetString("currentLoadlevel" , PlayerPrefs.GetString("LoadLevel_" + this.gameObject.name));
                Debug.Log("^^^^^^^^^^^^^^^currentLoadlevel is " + PlayerPrefs.GetString("currentLoadlevel") + " ^^^^^^^^^^^^^^^");

                StoreInventory.BuyItem(good.ItemId); // NonConsumable

            }
            catch (System.Exception e)
            {
                Debug.Log("SOOMLA/UNITY ERROR : " + e.Message);
            }
    
        }
        /// <summary>
        /// Maps aircraft names to indexes in NonConsumableItems; index 0 is left to RemoveAds, and
        /// a name's leading digit is not its index (6SH60 gives 5).
        /// </summary>
        private int GetPurchaseID(string itemName)
        {
            switch (itemName)
            {
                case "1Bell204CIV":
                    return 1;
                case "2Bell204Police":
                    return 2;
                case "3EurocopterAS350":
                    return 3;
                case "4EurocopterEC135":
                    return 4;
                case "6SH60":
                    return 5;
                case "7Mi24":
                    return 6;
                case "9V-22Osprey":
                    return 7;
                default:
                    return -1;

            }

        }
        private void CheckIAP_PurchaseStatus()
        {     
            bLog = !bLog;
            if (RemoveAds.NonConsumableItems != null)
            {

                NonConsumableItem item = RemoveAds.NonConsumableItems[GetPurchaseID(this.gameObject.name)];
                if (StoreInventory.NonConsumableItemExists(item.ItemId))
                {
                    
                    PlayerPrefs.SetInt("IAP_" + this.gameObject.name, 1);
                    Application.LoadLevel(PlayerPrefs.GetString("LoadLevel_" + this.gameObject.name));
                    Debug.Log("IAP_" + this.gameObject.name + " set to 1......................");
                }
            }

        }
    }
}
