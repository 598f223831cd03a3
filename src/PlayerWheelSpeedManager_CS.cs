using UnityEngine;

public class PlayerWheelSpeedManager_CS : MonoBehaviour {

	// PUBLIC VALUES
	public hoMove PlayerMover; 		// Player Car Move Script

	// PRIVATE VALUES
	private float SpeedDivisor = 5f;	// Speed Divided By This Gives Degrees Per Frame
	
	void Start() {

		
	}
	
	void Update() 
	{

		if (Time.timeScale != 0F) {
			
			// ROTATE WHEELS BY CURRENT MOVE SPEED
			transform.Rotate(PlayerMover.speed / SpeedDivisor, 0, 0);
		}
	}
	
} // END CLASS
