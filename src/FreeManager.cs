/*
 * On start, records in PlayerPrefs whether this build is the free version, keyed by
 * global.APP_NAME; a paid build also marks ads as removed.
 */
using UnityEngine;

public class FreeManager : MonoBehaviour {

    public bool FreeVersion;
    public bool InitRemoveAds;
    

	// Use this for initialization
	void Start () 
    {
      if (FreeVersion)
      {
          PlayerPrefs.SetInt(global.APP_NAME + "_FreeVersion", 1);
          if (InitRemoveAds) PlayerPrefs.SetInt(global.APP_NAME + "_RemoveAds", 0);

      }
      else
      {
          PlayerPrefs.SetInt(global.APP_NAME + "_FreeVersion", 0);
          PlayerPrefs.SetInt(global.APP_NAME + "_RemoveAds", 1);
      }
	}
}
