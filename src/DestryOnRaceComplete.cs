/*
 * From two seconds in, checks RACE_COMPLETED each second and destroys this object once it reads 1.
 */
using UnityEngine;

public class DestryOnRaceComplete : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
	
		this.InvokeRepeating ("CheckRaceCompleted" , 2.0f , 1.0f);
	}
	

	void CheckRaceCompleted ()
	{
		if (PlayerPrefs.GetInt ("RACE_COMPLETED" , 0) == 1)
		{
			Destroy (this.gameObject , 0);
		}
	}
}
