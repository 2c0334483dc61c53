// Stand-in for the AppLovin ad SDK, an ad service that is not rebuilt here: it shows no ad and
// only logs what it is asked for.
using UnityEngine;

public class AppLovin
{
    static readonly AppLovin plugin = new AppLovin();
    string sdkKey;

    public static AppLovin getDefaultPlugin()
    {
        return plugin;
    }

    public void setSdkKey(string key)
    {
        sdkKey = key;
    }

    public void initializeSdk()
    {
        Debug.Log("AppLovin: SDK initialized with key " + sdkKey);
    }

    public void showInterstitial()
    {
        Debug.Log("AppLovin: an interstitial was asked for; none is shown");
    }
}
