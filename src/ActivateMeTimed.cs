/*
 * Turns on ObjectToActivate once, TimeDelay seconds after this component starts, and skips it when
 * no object is assigned.
 */
using UnityEngine;

public class ActivateMeTimed : MonoBehaviour 
{

	public GameObject ObjectToActivate ; 

	public float TimeDelay = 0.1f;

	// Use this for initialization
	void Start () 
	{
		this.Invoke ("ACTIVATE" , TimeDelay);
	
	}
	
	void ACTIVATE ()
	{
		if (ObjectToActivate)
		{
		ObjectToActivate.SetActive (true);
		}
	}
}
