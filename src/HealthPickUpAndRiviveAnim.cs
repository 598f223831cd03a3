/*
 * Pulses an image's alpha according to two saved flags read every frame. REVIVED gives a fast,
 * uneven pulse and LOW_HEALTH a slower, even one; REVIVED wins when both are set, and with neither
 * set the image takes NormalColor. Both flags are reset to 0 at start, so an earlier value does
 * not carry into this scene.
 */
using UnityEngine;
using UnityEngine.UI;
public class HealthPickUpAndRiviveAnim : MonoBehaviour {


	public Image MyImage;
	public Color NormalColor;
	public Color FaintColor;

	private float alphaValue = 0;

	public float MinAlphaValue = 50f;
	public float MaxAlphaValue = 200f;

	public float BlinkingSpeedLight = 5f;
	public float BlinkingSpeedDark = 5f;

	public bool reducing = false;

	public bool Revive = false;
	public bool LowHealth = false ;

	// Use this for initialization
	void Start () 
	{

		// Starting one above the maximum makes the first pulsing frame begin by fading down.
		alphaValue = MaxAlphaValue + 1;

		PlayerPrefs.SetInt ("REVIVED" , 0);

		PlayerPrefs.SetInt ("LOW_HEALTH" , 0);

	}
	
	// Update is called once per frame
	void Update ()
	{

		if(PlayerPrefs.GetInt("REVIVED",0)== 0)
		{
			Revive = false;
		}
		else if(PlayerPrefs.GetInt("REVIVED",0)== 1)
		{
			Revive = true;
		}


		if(PlayerPrefs.GetInt("LOW_HEALTH",0)== 0)
		{
			LowHealth = false;
		}
		else if(PlayerPrefs.GetInt("LOW_HEALTH",0)== 1)
		{
			LowHealth = true;
		}


		if (Revive == true)
		{
			// The revive pulse falls by 30 and rises by 60 each frame, for example 201, 171 … 51,
			// 21, then 81, 141, 201. These wide steps overshoot the 50–200 bounds.
			BlinkingSpeedLight = 30.0f;
			BlinkingSpeedDark = 60.0f;
			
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
			
			FaintColor.a = alphaValue/255;
			
			MyImage.color = FaintColor ;
		}


		else if (LowHealth == true)
		{
			// Both modes share alphaValue and reducing, so a switch between them continues from
			// the current value and direction.
			BlinkingSpeedLight = 10.0f;
			BlinkingSpeedDark = 10.0f;
			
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
			
			FaintColor.a = alphaValue/255;
			
			MyImage.color = FaintColor ;
		}

		else
		{
			MyImage.color = NormalColor ;
		}
	}
}
