/*
 * Schedules turning the target object on DelayTime seconds after this one is enabled, and off with
 * no delay when this one is disabled.
 */
using UnityEngine;

public class EnableOtherObjectOnEnable : MonoBehaviour {
	public GameObject ObjectToEnable;
	public float DelayTime = 1;

	void OnEnable()
	{
		Invoke ("EnObject", DelayTime);
	}

	void EnObject()
	{
		ObjectToEnable.SetActive (true);
	}

	void OnDisable()
	{
		Invoke ("DisObject", 0);

	}
	void DisObject()
	{
		ObjectToEnable.SetActive (false);
	}
}
