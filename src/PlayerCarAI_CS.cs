using UnityEngine;

public class PlayerCarAI_CS : MonoBehaviour {

	public PlayerCarAI_CS instance;

	public SwipeCS Swiper2;				// Swipe Input Script
	public SwipeCS_Tutorial SwiperT;
	public float MaxSpeed = 50;			// Current Maximum Speed Allowed
	public float CurrentSpeed = 10f;
	public int CarLane;					// Car Lane(from -1 to 1) (Differs From Moving Lane)
	public LaneChangerCS Lane_Changer;	// A Script Responsible To Move Car from Lane To Another (Moving Lane)
	public hoMove PlayerCarMover;		// Regular Move Script
	public GameObject PlayerCar1;
	public GameObject PlayerCar2;
	public GameObject PlayerCar3;
	public GameObject PlayerCar4;
	public GameObject PlayerCar5;
	public GameObject PlayerCar6;
	public GameObject Player_empty;
	public CollisionDetectorCS CD;		// Collision Detector Script
	public bool Crash_Car = false;		// Car Crash Status
	public GameObject straightSkidMarks;

	public bool StartMove = true;		// Start Move

	public bool AtTurn;
	public bool HorseCollided;

	// inApp
	public float BoostSpeed_ = 100f;

	private bool PUSH = false;

	// ========================================

	// PLAYER COUNTER
	private int player_carNumber;

	// DEFAULT PUSH VALUE
	private float PushSpeed = 50f;

	// MAX SPEED BEFORE PUSHING
	private float OrignalMaxSpeed = 50f;

	// PLAYER FUEL MANAGER
	public PlayerFuelManagerCS PFMCS;

	// Init
	void Awake(){
		get_player_number ();
	}

	// PLAYER CURRENT NUMBER
	void get_player_number() {
		// Cases 0 and 1 share car slot 0; unknown values fall back to it. PushSpeed is taken from
		// MaxSpeed before activateAcquiredPlayer adds the car bonus.
		switch (PlayerPrefs.GetInt ("OPPONENT_CAR")) {
		case 0:
			player_carNumber = 0;
			PushSpeed = MaxSpeed + 3f;
			break;
		case 1:
			player_carNumber = 1;
			PushSpeed = MaxSpeed + 3f;
			break;
		case 2:
			player_carNumber = 2;
			PushSpeed = MaxSpeed + 6f;
			break;
		case 3:
			player_carNumber = 3;
			PushSpeed = MaxSpeed + 10f;
			break;
		case 4:
			player_carNumber = 4;
			PushSpeed = MaxSpeed + 15f;
			break;
		case 5:
			player_carNumber = 5;
			PushSpeed = MaxSpeed + 18f;
			break;
		case 6:
			player_carNumber = 6;
			PushSpeed = MaxSpeed + 20f;
			break;
		
		default :
			player_carNumber = 0;
			PushSpeed = MaxSpeed + 3f;
			break;
		}
	}

	// ===============================================

	// inApp
	public void NormalSpeed() {
		PlayerCarMover.ChangeSpeed (MaxSpeed);
	}

	// inApp
	public void BoostSpeed() {
		PlayerCarMover.ChangeSpeed (BoostSpeed_);
	}

	// THIS METHOD IS CALLED WHEN USER CLICK PUSH
	public void OnPushButtonEnter() {
		// SET PUSH = TRUE
		PUSH = true;
	}

	// THIS METHOD IS CALLED WHEN USER UN CLICK PUSH
	public void OnPushButtonExit() {
		// SET PUSH = FALSE
		PUSH = false;
	}

	// ========================================

	void Start () 
	{
		instance = this;
		// Set Speed 
		DisableAllPlayerCars ();
		// Must run after Awake has set player_carNumber, since it picks the active car and applies
		// speed bonuses from it.
		activateAcquiredPlayer ();
		// Snapshot of the top speed with the car bonus and before any push, so push decay returns
		// to this base and the bonus holds.
		OrignalMaxSpeed = MaxSpeed;
		// Resets the failure reason so Update's "No Reason" branch drives the car at start.
		PlayerPrefs.SetString ("LEVEL_FAILED_REASON", "No Reason");
		OffSkidMark (); // MAKE SURE SKID MARKS IS OFF
	}






	void Update () 
	{


		// ---- INCREMENT MAX SPEED ----------
		if (PUSH) {
			// Ramps 0.5 per frame up to PushSpeed; e.g. base 50 with car 4 reaches 65 in 30
			// frames.
			if (MaxSpeed < PushSpeed) {
				// INCREMENT MAX SPEED
				MaxSpeed += 0.5f;
			}
		}
		else if(!PUSH) {

			// Decay of 0.15 per frame also drags CurrentSpeed down, so released push slows the
			// cart rather than only lowering the cap.
			if (MaxSpeed > OrignalMaxSpeed) {
				// DECREMENT MAX SPEED
				MaxSpeed -= 0.15f;
				CurrentSpeed -= 0.15f;
			}
		}


		// ========================================



		// MOVE WITH SPEED WHILE GAME IS NOT PAUSED	
		if (PlayerCarMover.speed != CurrentSpeed) {
			// Speed is only pushed to the mover when neither effect flag is set, letting those
			// effects own the mover speed meanwhile.
			if (PlayerPrefs.GetInt ("MOTION_BLUR") == 0) {
				if (PlayerPrefs.GetInt ("SLOW_EFFECT") == 0) {
					// MOVE
					PlayerCarMover.ChangeSpeed (CurrentSpeed);
				}
			}
		}
		// =======================================

		// MOVE WHILE LEVEL IS NOT FAILED
		if (PlayerPrefs.GetString ("LEVEL_FAILED_REASON", "No Reason") == "No Reason") {

			// IF LEVEL COMPLETED
			if (PlayerPrefs.GetInt ("RACE_COMPLETED", 0) == 1) {

				if (CurrentSpeed >= 0.1f) {
					CurrentSpeed -= 0.1f;
				}
			} else if (HorseCollided == true) {
				if (CurrentSpeed > 15) {
					CurrentSpeed = 15;
				}
			}
			
			else if (AtTurn == true) {
				// Turns hold speed near 80% of MaxSpeed; e.g. MaxSpeed 50 gives a 40 threshold.
				if (CurrentSpeed > (MaxSpeed - MaxSpeed / 5)) {
					CurrentSpeed -= 0.02f;
				} else {
					CurrentSpeed++;
				}
			}
			
			else if (CurrentSpeed < MaxSpeed) {
				// Fast acceleration (1 per frame) below half MaxSpeed, then a fine 0.1 per frame
				// approach.
				if (CurrentSpeed < MaxSpeed / 2) {
					CurrentSpeed += 1;
				} else {
					CurrentSpeed += 0.1f;
				}
			}
		}
		// SLOW DOWN AFTER ONE CRASH
		else if (PlayerPrefs.GetString ("LEVEL_FAILED_REASON", "No Reason") == "Destroyed") {

			if (HorseCollided == true) {
				if (CurrentSpeed > 15) {
					CurrentSpeed = 15;
				}
			}

			else if (CurrentSpeed > 0.1f) {
                CurrentSpeed -= 0.1f;
			}
		}
		// SLOW DOWN AFTER FUEL FINISHED
		else {
			if (CurrentSpeed > 0.1f) {
				CurrentSpeed -= 0.1f;
			}
		}
		
		// Tutorial scenes use SwiperT instead of Swiper2; the branches must stay mirrored.
		if (Application.loadedLevelName != "Level_Tutorial") {
			//	SWIPE SYSTEM - IF


			// SWIPE RIGHT - MOVING FROM LEFT
			if( Swiper2.SwipingRight == true) { 
				
				Swiper2.SwipingRight = false; 
				Swiper2.SwipingLeft = false; 
				// Clears pending swipe-unlock and counter-reset calls so a rapid second swipe
				// restarts both timers.
				CancelInvoke(); 
				// Re-enables touch input after 0.25 s, limiting lane changes to one per window.
				Invoke ("Swiper2WaitForTouch" , 0.25f);

				// counter reaches 2 only if two lane changes occur within 0.35 s of each other.
				Invoke ("offSkidFunc" , 0.35f);
				// Swipes at the edge lane still consume input but leave CarLane unchanged.
				if(CarLane == -1) {
					Lane_Changer.PlayMovingFromLeftToMiddle();
					CarLane = 0;
					counter ++;
				} else if(CarLane == 0) {
					Lane_Changer.PlayMovingFromMiddleToRight();
					CarLane = 1;
					counter ++;
				}
			}
			
			
			// SWIPE LEFT - MOVING FROM RIGHT
			else if( Swiper2.SwipingLeft == true) {
				Swiper2.SwipingRight = false; // reset swiping
				Swiper2.SwipingLeft = false;
				
				
				
				CancelInvoke(); 
				Invoke ("Swiper2WaitForTouch" , 0.25f);
				
				Invoke ("offSkidFunc" , 0.35f);
				if(CarLane == 0) {
					Lane_Changer.PlayMovingFromMiddleToLeft();
					CarLane = -1;
					counter ++;
				} else if(CarLane == 1) {
					Lane_Changer.PlayMovingFromRightToMiddle();
					CarLane = 0;	
					counter ++;
				} 
			}


			// SWIPE UP - JUMPT
			if (Swiper2.SwipingUp == true && PFMCS.FuelPercentage > 10f) {

				// USE FUEL
				PFMCS.OnJump();

				// Clears SwipingUp; a zero delay runs it at the next invoke check rather than
				// immediately.
				Invoke ("SwipeUpCompleted", 0f);

				// PLAYER PREFS
				switch(PlayerPrefs.GetInt ("OPPONENT_CAR")) {
				case 0:
					PlayerCar1.transform.GetChild(0).GetComponent<PlayerAnimationController>().PlayJumpAnimation();
					break;
				case 1:
					PlayerCar1.transform.GetChild(0).GetComponent<PlayerAnimationController>().PlayJumpAnimation();
					break;
				case 2:
					PlayerCar2.transform.GetChild(0).GetComponent<PlayerAnimationController>().PlayJumpAnimation();
					break;
				case 3:
					PlayerCar3.transform.GetChild(0).GetComponent<PlayerAnimationController>().PlayJumpAnimation();
					break;
				case 4:
					PlayerCar4.transform.GetChild(0).GetComponent<PlayerAnimationController>().PlayJumpAnimation();
					break;
				case 5:
					PlayerCar5.transform.GetChild(0).GetComponent<PlayerAnimationController>().PlayJumpAnimation();
					break;
				case 6:
					PlayerCar6.transform.GetChild(0).GetComponent<PlayerAnimationController>().PlayJumpAnimation();
					break;
				
				}
				
			}

		}	// END IF APPLICATION NOT IN TUTORIAL
		
		
		// ------- IF APPLICATIONS IS TUTORIAL
		// IF APPLICATIONS IS TUTORIAL
		else if (Application.loadedLevelName == "Level_Tutorial") {
			
			// SWIPE RIGHT
			if( SwiperT.SwipingRight == true) { 

				SwiperT.SwipingRight = false; 
				SwiperT.SwipingLeft = false; 
				CancelInvoke(); 
				Invoke ("Swiper2WaitForTouch" , 0.25f);
				
				Invoke ("offSkidFunc" , 0.35f);
				if(CarLane == -1) {
					Lane_Changer.PlayMovingFromLeftToMiddle();
					CarLane = 0;
					counter ++;
				} else if(CarLane == 0) {
					Lane_Changer.PlayMovingFromMiddleToRight();
					CarLane = 1;
					counter ++;
				}
			}
			
			
			// SWIPE LEFT
			else if( SwiperT.SwipingLeft == true) {
				SwiperT.SwipingRight = false; // reset swiping
				SwiperT.SwipingLeft = false;
				
				
				
				CancelInvoke(); 
				Invoke ("Swiper2WaitForTouch" , 0.25f);
				
				Invoke ("offSkidFunc" , 0.35f);
				if(CarLane == 0) {
					Lane_Changer.PlayMovingFromMiddleToLeft();
					CarLane = -1;
					counter ++;
				} else if(CarLane == 1) {
					Lane_Changer.PlayMovingFromRightToMiddle();
					CarLane = 0;
					counter ++;
				} 
			}



		}	// END IF APPLICATIONS IS TUTORIAL



		// CHECK COUNTER
		if (counter == 0) {
			OffSkidMark();
		}
		else if (counter == 2) {
			// Two quick lane changes schedule skid marks after 0.15 s.
			Invoke ("onSkidMarks" , 0.15f);
		}
		
		
		
	}
	
	void LateUpdate() {
	}

	void SwipeUpCompleted() {
		Swiper2.SwipingUp = false;
	}

	
	
	// GLOBAL
	public static int counter = 0;
	
	private void onSkidMarks() {
		ShowSkidMark();
	}
	
	private void ShowSkidMark () {
		straightSkidMarks.SetActive (true);
	}
	
	private void OffSkidMark () {
		straightSkidMarks.SetActive (false);
	}
	
	private void offSkidFunc() {
		counter = 0;
	}

	void DisableAllPlayerCars() {
		// Throws if any car reference is unassigned, even though activateAcquiredPlayer tolerates
		// nulls.
		PlayerCar1.SetActive (false);
		PlayerCar2.SetActive (false);
		PlayerCar3.SetActive (false);
		PlayerCar4.SetActive (false);
		PlayerCar5.SetActive (false);
		PlayerCar6.SetActive (false);
	}

	// PLAYER PREFS
	void activateAcquiredPlayer() {
		// Index 0 and 1 both map to PlayerCar1 so the index equals player_carNumber.
		GameObject[] PlayerCarObjects = 
			new GameObject[7]{
				(PlayerCar1 != null) ? PlayerCar1 : Player_empty,
				(PlayerCar1 != null) ? PlayerCar1 : Player_empty,
				(PlayerCar2 != null) ? PlayerCar2 : Player_empty,
				(PlayerCar3 != null) ? PlayerCar3 : Player_empty,
				(PlayerCar4 != null) ? PlayerCar4 : Player_empty,
				(PlayerCar5 != null) ? PlayerCar5 : Player_empty,
				(PlayerCar6 != null) ? PlayerCar6 : Player_empty
			};

		bool bonusGiven = false;
		foreach (GameObject objeto in PlayerCarObjects) {
			// Compares by object, so a shared Player_empty or duplicate PlayerCar1 entry is
			// activated by every matching slot; the bonus is given once.
			if (objeto == PlayerCarObjects[player_carNumber]) {
				objeto.SetActive (true);
				if (bonusGiven) {
					continue;
				}
				bonusGiven = true;

				// FASTER START AND TOP SPEED FOR BETTER CARS
				CurrentSpeed = CurrentSpeed + player_carNumber * 2;

				if (player_carNumber > 1 && player_carNumber <= 3) {
					// Cars 2 and 3 use float division (car 3 adds 2); others use integer division,
					// so car 5 adds 2, not 2.5.
					MaxSpeed = MaxSpeed + (player_carNumber / 1.5f);
				} else {
					MaxSpeed = MaxSpeed + (player_carNumber / 2);
				}
			} else {
				objeto.SetActive (false);
			}
		}
	}

	private void Swiper2WaitForTouch() {
		if (Application.loadedLevelName != "Level_Tutorial") {
			Swiper2.wait_for_touch_again = false;
		}
		else if (Application.loadedLevelName == "Level_Tutorial") {
			SwiperT.wait_for_touch_again = false;
		}
	}
	
	// END GLOBAL
}
