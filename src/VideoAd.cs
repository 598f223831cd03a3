/*
 * Keeps one instance that fetches incentivized videos and pays 3000 cash through the listener on a
 * completed view, while other callbacks and the Unity Ads path record flags such as cached,
 * loaded, watched and failed.
 */
using UnityEngine;
using Heyzap;
using UnityEngine.Advertisements;
using System;


public class VideoAd : MonoBehaviour {

	public bool videoRequested, cached, loaded;
	public bool watched, watching, failed;
	public bool show=true;

	public static VideoAd instance;

	void Start ()
	{
		// A second copy destroys its whole GameObject, leaving the first as instance.
		if(instance!=null)
		{
			DestroyImmediate(this.gameObject);
			return;
		}

		instance = this;

		watched = PlayerPrefs.HasKey("DoneWatching");
		// A DoneWatching key from an earlier completed view turns showing off.
		if (watched || (PlayerPrefs.HasKey("Restarting") && watched))
		{
			
			PlayerPrefs.DeleteKey("Restarting");
			show = false;
		}
		else
		{
			
		}

		HZIncentivizedAd.Fetch ();
		
		HZIncentivizedAd.AdDisplayListener listener = delegate(string adState, string adTag) {
			if ("incentivized_result_complete".Equals(adState)) {
				PlayerPrefs.SetInt("TOTAL_CASH",PlayerPrefs.GetInt("TOTAL_CASH",0)+3000);
				// Needs a StoreManager on this same GameObject.
				this.gameObject.GetComponent<StoreManager>().HideRewardedVideoObjects();
			}
			else if ("incentivized_result_incomplete".Equals(adState)) {
				// The user did not watch the ad for long enough the
				// grant them the reward. Give them nothing.
			}
			
			// Get the next video result.
			HZIncentivizedAd.Fetch ();
		};
		
		HZIncentivizedAd.SetDisplayListener (listener);

	}

	public void ShowVideo()
	{
		if (cached && show ) {
		} else {
		}
	}

	void onModuleClosed(String obj) {
		watched = true;
	}
	
	void onModuleCached(String obj) {
		cached = true;
		
		// Watching is set only when a video was requested and showing is still on.
		if (videoRequested && show) {
			watching = true;
		}
	}
	
	void onModuleFailed(String placement, String error, bool cached) {
		if(cached){} else {}
	}
	
	void onModuleLoaded(String obj) {
		loaded = true;
	}

	void onMediaFinished(bool viewCompleted) {
		
		
		if (viewCompleted) {
			
			// The stored value is the current level index, but Start only checks whether the key
			// exists.
			PlayerPrefs.SetInt("DoneWatching", Application.loadedLevel);
			
		} 
		else
		{
		}
	}
	
	public void PlayHZMediationVideoAd()
	{
		HZIncentivizedAd.Show ();
	}

	public bool PlayUnityVideoAd() {
		if (Advertisement.IsReady()) {
			bool resultBool = true;
			Advertisement.Show (null, new ShowOptions {
				resultCallback = result => {
					switch(result)
					{
					case ShowResult.Finished: { resultBool = true;  watched = true; break; }
					case ShowResult.Failed: { resultBool = false; failed = true; break; }
					case ShowResult.Skipped: { resultBool = false; failed = true; break; }
					}
				}
			});	
			// resultBool is read right after Show, so it reflects the ad result only if the
			// callback has already run.
			return resultBool;
		} else {
			return false;
		}
	}

	


}
