/*
 * Spins the wheel about its x axis each frame, scaled by time scale, unless IS_PAUSED is 1.
 */
using UnityEngine;

public class opp_wheel_rotator : MonoBehaviour
{
	public float TyreSpeed = 5;

	void Start ()
	{
	
	}
	
	void Update ()
	{
		if(PlayerPrefs.GetInt("IS_PAUSED", 0) == 0)
		transform.Rotate(new Vector3(-TyreSpeed*10*Time.timeScale , 0, 0));
	}
}
