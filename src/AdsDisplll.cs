/*
 * Reads saved flags every frame to drive the banner ads. While IS_PAUSED is 1, a SHOW_BOTH_ADS
 * request is cleared and then shows the pause ads and a banner once.
 */
using UnityEngine;

public class AdsDisplll : MonoBehaviour {

	bool WaitForNextCall = false;

	// Use this for initialization
	void Start ()
	{
		WaitForNextCall = false;
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
		if (PlayerPrefs.GetInt ("IS_PAUSED" , 0) == 1)
		{
			if (PlayerPrefs.GetInt ("SHOW_BOTH_ADS" , 0) == 1)
			{
				WaitForNextCall = false;

				PlayerPrefs.SetInt ("SHOW_BOTH_ADS" , 0) ;

				ADManager.Paused();
				
				ADManager.ShowBanner(2);

			}
		}

		if (PlayerPrefs.GetInt ("IS_PAUSED" , 0) == 0)
		{
			// WaitForNextCall limits the hide to the first unpaused frame after start, or after a
			// pause that handled a request, rather than every frame.
			if (WaitForNextCall == false)
			{
				WaitForNextCall = true;
			
				if (PlayerPrefs.GetInt ("CAN_SHOW_ADS" , 0) == 0)
				{
				ADManager.HideBanner();
				}
			}
		}
	}
}
