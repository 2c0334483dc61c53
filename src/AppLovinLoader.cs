using UnityEngine;

public class AppLovinLoader : MonoBehaviour {
    /// <summary>
    /// This is null until Start has run, so ShowAppLovin needs a loader to have started first.
    /// </summary>
    static public AppLovin myAdsObj = null;
    void Start()
    {
	    //makes an object for you to access
	    myAdsObj = AppLovin.getDefaultPlugin();	
	
	    //sets the sdk key for your app
	    myAdsObj.setSdkKey("YOUR_APPLOVIN_SDK_KEY");
	
	    //initalizes the sdk on your app
	    myAdsObj.initializeSdk();
    }
    /// <summary>
    /// Shows at most one interstitial per true setting of global.bShowApplovin.
    /// </summary>
    public static void ShowAppLovin()
    {
	    if(global.bShowApplovin){
	      myAdsObj.showInterstitial();
	      // The flag is cleared after showing, so later calls do nothing until it is set true
	      // again.
	      global.bShowApplovin =!global.bShowApplovin;
	      Debug.Log("Show AppLovin..........");
	    }
	
    }
 
}
