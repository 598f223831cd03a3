using UnityEngine;
using UnityEngine.UI;	// To Use With Text 

using UnityEngine.Advertisements;
using Heyzap;

public class ReviveCancelManagerCS : MonoBehaviour {
	
	public Game_Manager_CS GMCS;
	public CollisionDetectorCS CDCS;

	// SINGLETON INSTANCE
	public static ReviveCancelManagerCS instance;
	// IMAGE
	public Image MyImage;
	public Animator MyAnimator;

	// STATUS
	private string Status = "No Value";


	void Start() {
		// SET INSTNACE
		instance = this;

		// SET REVIVE PREF TO 0
		PlayerPrefs.SetInt ("REVIVED_NOW", 0);
	}

	void Update() {
		// CHECK CANCEL REVIVE
		if (MyImage.fillAmount <= 0) {

			// CANCEL
			CancelRevive();
		}
		// UPDATE ANIMATOR
		this.MyAnimator.updateMode = AnimatorUpdateMode.UnscaledTime;
	}

	// METHOD CALLED WHEN CANCEL REVIVE
	public void CancelRevive(){
		// OPEN NO THANKS
		GMCS.ShowLevelFailedObjects ();
	}

	// TEST
	void OnGUIs() {
		GUI.Label(new Rect(Screen.width * 0.25f,Screen.height * 0.3f,200,40),"Status :" + Status);
	}
	
	// ON REVIVE BUTTON CLICKED - VIDEO
	public void OnReviveButtonClicked() {
		//UnityAds
		Heyzap.HZIncentivizedAd.Fetch ();
		// Unity Ads grants the revive only in its callback on Finished; skipped or failed views
		// give nothing.
		if (Advertisement.IsReady("rewardedVideo")) {
			var options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show("rewardedVideo", options);
		}
		// Heyzap
		else if(Heyzap.HZIncentivizedAd.IsAvailable()) {
			// Heyzap and no-ad paths grant the revive immediately, without waiting on the ad.
			HZIncentivizedAd.Show();

			grant_revive();
		}
		else {
			grant_revive();
		}
	}

	void HandleShowResult (ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:
			// REWARD THE PLAYER
			grant_revive();
			
			break;
		}
	}

	// GRANT REVIVE || USED BY HEYZAP AND VIDEO ADS
	public void grant_revive() {
		Status = "On REvive Button Clicked";
		
		// WE ARE NOT CRASH BECAUSE PASS THE CRITIC AREA
		CDCS.OnRevive();
		
		// PDATE REVIVE USED DAY MANAGER
		PlayerPrefs.SetInt ("REVIVED_NOW", 1);
		// REVIVED_NOW stays 1 for only 0.25 s, a short pulse for other scripts to read.
		Invoke ("DisableRevivePref", 0.25f);
		
		// UPDATE REVIVE PICKUP NUMBERS - REMOVE ONE
		PlayerPrefs.SetInt ("REVIVE_PICKUP_NUMBERS", PlayerPrefs.GetInt ("REVIVE_PICKUP_NUMBERS", 0) - 1);
		
		// DISABLE MAIN CAMERA - SHOW GAMEPLAY SCREEN
		GMCS.ShowPlayScreenObjects ();
	}
	
	// private
	void DisableRevivePref() {
		PlayerPrefs.SetInt ("REVIVED_NOW", 0);
	}

	// Enable Revive InApp Dialog 
	public void EnableRevInappdialog() {
		// NOT FOR USE
	}

	// Disable Revive InApp Dialog
	public void DisableRevInappdialog() {
		// NOT FOR USE
	}
}
