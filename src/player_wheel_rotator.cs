/*
 * Spins the player's wheel about its x axis at a rate that grows exponentially with
 * PlayerHomove.speed. It skips frames while paused or while time is frozen.
 */
using UnityEngine;

public class player_wheel_rotator : MonoBehaviour
{
	public hoMove PlayerHomove;

	void Start ()
	{
		
	}
	
	void Update ()
	{
		if(PlayerPrefs.GetInt("IS_PAUSED", 0) == 0 && Time.timeScale != 0)
		{
			if(PlayerHomove.speed < 0.5f)
			{
				transform.Rotate(new Vector3(0, 0, 0));
			}
			else if( PlayerHomove.speed >= 0.5f && PlayerHomove.speed <= 50)
			{
				// For example, speed 20 at time scale 1 gives 2^2 = 4 degrees per frame. Above 50
				// the smaller 0.075 factor applies.
				transform.Rotate(new Vector3(Mathf.Pow(2, PlayerHomove.speed*0.1f*Time.timeScale) , 0, 0));
			}
			else if( PlayerHomove.speed > 50)
			{
				transform.Rotate(new Vector3(Mathf.Pow(2, PlayerHomove.speed*0.075f*Time.timeScale) , 0, 0));
			}
		}
	}
}
