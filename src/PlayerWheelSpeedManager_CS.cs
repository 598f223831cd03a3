using UnityEngine;

public class PlayerWheelSpeedManager_CS : MonoBehaviour {

	// PUBLIC VALUES
	public hoMove PlayerMover; 		// Player Car Move Script

	// PRIVATE VALUES
	private float Temp = 5f;		// Temp Value
	
	void Start() {

		
	}
	
	void Update() 
	{

		if (Time.timeScale != 0F) {
			
			// ROTATE WHEELS BY CURRENT MOVE SPEED
			transform.Rotate(PlayerMover.speed / Temp, 0, 0);
		}
	}
	
} // END CLASS
