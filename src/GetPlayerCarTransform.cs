/*
 * Copies the player car's local x, z and rotation onto this object while keeping its own height.
 * The copy runs in both Update and LateUpdate.
 */
using UnityEngine;

public class GetPlayerCarTransform : MonoBehaviour {


	public GameObject CarLAnePlayer;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		transform.localPosition = new Vector3 (CarLAnePlayer.transform.localPosition.x ,
		                                       transform.localPosition.y ,
		                                       CarLAnePlayer.transform.localPosition.z);


		transform.localEulerAngles = CarLAnePlayer.transform.localEulerAngles;
	}

	/// <summary>
	/// Repeating the copy after all Update calls picks up any car movement made later in the same
	/// frame, so this object does not trail the car by a frame.
	/// </summary>
	void LateUpdate ()
	{
		transform.localPosition = new Vector3 (CarLAnePlayer.transform.localPosition.x ,
		                                       transform.localPosition.y ,
		                                       CarLAnePlayer.transform.localPosition.z);
		
		
		transform.localEulerAngles = CarLAnePlayer.transform.localEulerAngles;
	}
}
