/*
 * Deactivates its object DeactivationTime seconds after each time it is enabled.
 */
using UnityEngine;

public class InappHandManager : MonoBehaviour
{

	public float DeactivationTime = 3;
	
	void OnEnable ()
	{
		this.Invoke ("DisableMe" , DeactivationTime);
	}
	
	void DisableMe ()
	{
		gameObject.SetActive (false);
	}
}
