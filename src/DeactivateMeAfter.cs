/*
 * Deactivates its own object DeactivationTime seconds after each time it is enabled.
 */
using UnityEngine;

public class DeactivateMeAfter : MonoBehaviour 
{

	public float DeactivationTime = 3;

	void OnEnable ()
	{
		this.Invoke ("DeactMe" , DeactivationTime);
	}

	void DeactMe ()
	{
		gameObject.SetActive (false);
	}
}
