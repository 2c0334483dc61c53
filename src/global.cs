/*
 * Static flags and the PlayerPrefs key prefix shared across scripts; the values reset to these
 * defaults on each run.
 */
using UnityEngine;

public class global : MonoBehaviour {
    public static string APP_NAME = "XHelicopterHDFree";
    public static bool bInitSoomla = true;
    public static bool bShowAds = true;
    public static bool bShowCB = true;
    public static bool bShowApplovin = true;
}
