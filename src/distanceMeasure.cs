/*
 * Sums the straight-line distance moved each frame and logs the running total every frame.
 */
using UnityEngine;

public class distanceMeasure : MonoBehaviour 
{
	private float distanceTravelled;
	private Vector3 lastPosition;
	
	void Start () 
	{
		lastPosition = transform.position;
	}
	
	void Update () 
	{
		distanceTravelled += Vector3.Distance (transform.position, lastPosition);
		// Updating lastPosition keeps each frame's step from being counted again.
		lastPosition = transform.position;
		
		print ("Total Distance... " + distanceTravelled);
	}
}
