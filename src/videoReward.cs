/*
 * Shows a Unity ad and, only on a finished view, grants either 3000 cash in the Store scene or a
 * revive elsewhere; skips and failures are just logged.
 */
using UnityEngine;
using System;
using UnityEngine.Advertisements;


public class videoReward : MonoBehaviour 
{

	public void grant_Reward()
	{
		if(Application.loadedLevelName == "Store")
		{
			PlayerPrefs.SetInt("TOTAL_CASH",PlayerPrefs.GetInt("TOTAL_CASH",0)+3000);
			PlayerPrefs.Save();
			this.gameObject.GetComponent<StoreManager>().HideRewardedVideoObjects();
		}
		else{this.gameObject.GetComponent<ReviveCancelManagerCS>().grant_revive ();}
	}
	
	public void ShowAd(string zone = "")
	{
		// An empty zone becomes null so the default placement is used; if no ad is ready, nothing
		// happens.
		if(String.Equals(zone, string.Empty))
			zone = null;
		ShowOptions options = new ShowOptions();
		options.resultCallback = AdCallbackhandler;
		if(Advertisement.IsReady(zone))
			Advertisement.Show(zone, options);
	}
	void AdCallbackhandler(ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:
		{
			
			grant_Reward();
			break;
		}
		case ShowResult.Skipped:
			Debug.Log("Ad skipped.");
			break;
		case ShowResult.Failed:
			Debug.Log("Ad Failed");
			break;
		}
	}
	
}
