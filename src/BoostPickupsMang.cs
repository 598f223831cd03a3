/*
 * Each frame, shows the saved boost-pickup count and styles the boost icon. When pickups remain,
 * the icon takes AcquiredColor or NormalColor according to MOTION_BLUR and the purchase button is
 * hidden. When none remain, the button is shown and the icon's alpha pulses.
 */
using UnityEngine;
using UnityEngine.UI ; 
public class BoostPickupsMang : MonoBehaviour {


	public Text MyText;
	public Image BoostImage;
	public Color NormalColor ;
	public Color FaintColor ; 
	public Color AcquiredColor ; 
	private  float alphaValue = 0;
	public float MinAlphaValue = 50f;
	public float MaxAlphaValue = 200f;
	public float BlinkingSpeedLight = 5f;
	public float BlinkingSpeedDark = 5f;
	public bool reducing = false;

	public GameObject BoostInappButton ; 


	// Use this for initialization
	void Start () 
	{
	
		// Starting one above the maximum makes the first pulsing frame turn to fading down.
		alphaValue = MaxAlphaValue + 1;

		BoostInappButton.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () 
	{

		MyText.text = string.Empty + PlayerPrefs.GetInt("BOOST_PICKUP_NUMBERS" , 0);

		if (PlayerPrefs.GetInt ("BOOST_PICKUP_NUMBERS" , 0) > 0)
		{
			if (PlayerPrefs.GetInt ("MOTION_BLUR" , 0) == 1)
			{
			BoostImage.color = AcquiredColor;
			}

			else if (PlayerPrefs.GetInt ("MOTION_BLUR" , 0) == 0)
			{
				BoostImage.color = NormalColor;
			}

			BoostInappButton.SetActive (false);
		}


		else if (PlayerPrefs.GetInt ("BOOST_PICKUP_NUMBERS" , 0) <= 0)
		{

			BoostInappButton.SetActive (true);

			// With the defaults, alpha falls by 5 each frame from 201 to 46 and then climbs back
			// to 201. The steps can overshoot either bound by up to one step, and they are counted
			// per frame rather than scaled by time.
			if(!reducing && alphaValue >= MaxAlphaValue)
			{
				reducing = true;
			}
			else if(reducing && alphaValue <= MinAlphaValue)
			{
				reducing = false;
			}
			
			if(reducing)
			{
				alphaValue -= BlinkingSpeedLight;
			}
			else if(!reducing)
			{
				alphaValue += BlinkingSpeedDark;
			}
			
			// Alpha is kept on a 0–255 scale, so dividing by 255 gives the 0–1 range that Color
			// expects.
			FaintColor.a = alphaValue/255;
			
			BoostImage.color = FaintColor ;
		}

	}
}
