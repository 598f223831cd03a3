/*
 * Deactivates its object DisableTime seconds after every time it is enabled.
 */
using UnityEngine;

public class DisableMeAfterTime2 : MonoBehaviour {

	public float DisableTime = 3.0f;

	void OnEnable()
	{		
		this.Invoke ("DisME" , DisableTime);
	}
	
	
	void DisME ()
	{
		this.gameObject.SetActive(false);
	}
}
