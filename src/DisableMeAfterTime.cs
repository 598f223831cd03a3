/*
 * Deactivates its object once, DisableTime seconds after Start; enabling it again does not repeat
 * this.
 */
using UnityEngine;

public class DisableMeAfterTime : MonoBehaviour {

	public float DisableTime = 3.0f;

	// Use this for initialization
	void Start ()
	{
	 
		this.Invoke ("DisME" , DisableTime);
	}
	

	void DisME ()
	{
		this.gameObject.SetActive(false);
	}
}
