/*
 * Alternates two hand images every DelayBW seconds, starting with the second one shown. Each
 * method schedules the other, so the loop never ends on its own.
 */
using UnityEngine;

public class HandimgMang : MonoBehaviour {

	public GameObject Hand1Img , Hand2Img ; 

	public float DelayBW = 1.0f;


	// Use this for initialization
	void Start ()
	{
		ActivateHand2 ();
	
	}
	

	void ActivateHand1 ()
	{
		Hand1Img.SetActive (true);
		Hand2Img.SetActive (false);
		this.Invoke ("ActivateHand2", DelayBW);
	}

	void ActivateHand2 ()
	{
		Hand1Img.SetActive (false);
		Hand2Img.SetActive (true);
		this.Invoke ("ActivateHand1", DelayBW);
	}


}
