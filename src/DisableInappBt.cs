/*
 * At start, enables this object's Button and Image when CAN_SHOW_ADS is 0 and disables both when
 * it is 1. Any other value leaves both components as they were.
 */
using UnityEngine;

using UnityEngine.UI;

public class DisableInappBt : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		if (PlayerPrefs.GetInt ("CAN_SHOW_ADS" , 0) == 0)
		{		
			this.gameObject.GetComponent<Button>().enabled = true ;
			this.gameObject.GetComponent<Image>().enabled = true ; 
		}

		else if (PlayerPrefs.GetInt ("CAN_SHOW_ADS" , 0) == 1)
		{
			this.gameObject.GetComponent<Button>().enabled = false ;
			this.gameObject.GetComponent<Image>().enabled = false ;	
		}
	
	}
	

}
