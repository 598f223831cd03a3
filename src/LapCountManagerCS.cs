/*
 * Counts the player's laps at a finish line and shows lap progress in a text label every frame. A
 * lap counts when the player car comes within 7 units of this object, and counting re-arms only
 * once the car is more than 20 units away. Once the race is complete, with CanShowFireWorks on, it
 * runs a finishing sequence a single time: it sets RACE_COMPLETED, plays a race-complete camera
 * shot, turns on the fireworks, and 5 s later asks GMCS or TMN to show the result objects. Start
 * resets the RACE_COMPLETED and FINAL_LAP flags.
 */
using UnityEngine;
using UnityEngine.UI;

public class LapCountManagerCS : MonoBehaviour {
	public Transform PlayerCar;
	public Game_Manager_CS GMCS;
	public PositionCalculator PC;
	public bool Can_Ccheck;
	public byte MinRequiredPosition = 3;
	public int MinHurdlesToCross = 2;
	public int CurrentLap;
	public int FinalLap=1;
	public bool CanShowFireWorks;
	public GameObject FireWorks;
	public Text LApTExt;
	public bool knock_out;
	private bool completionFired;
	public bool CanPlaySound=true;
	public MainCamAnimationPlayerCS MCAPCS;
	public GameObject LapCompleteAudio;
	public GameObject FinalLapAudio;
	public TutorialManagerNew TMN;
	void Start () {
		EnableLapCheck ();
		PlayerPrefs.SetInt ("RACE_COMPLETED", 0);
		PlayerPrefs.SetInt ("FINAL_LAP", 0);
	}

	void EnableLapCheck () {
		Can_Ccheck = true;
	}

	void OnTutorialComplete() {
		PlayerPrefs.SetInt ("RACE_COMPLETED", 1);
		MCAPCS.PlayRaceCompleteAnim ();
		Invoke("ShowTutorialCompleteBox",5f);
		FireWorks.active = true;
	}

	void OnLevelComplete () {
		PlayerPrefs.SetInt ("RACE_COMPLETED", 1);
		MCAPCS.PlayRaceCompleteAnim ();

		if (GMCS.HasOpponents) {

			Invoke("ShowLevelCompleteBox",5f);
			FireWorks.active = true;
		
		} else if (!GMCS.HasOpponents) {
		
			Invoke("ShowLevelCompleteBox",5f);
			FireWorks.active = true;
		}
	}

	void ShowTutorialCompleteBox () {
		TMN.ShowTutorialCompleteObjects ();
	}

	void ShowLevelCompleteBox () {
		GMCS.ShowLevelCompleteObjects ();
	}

	void ShowLevelFailBox () {
		GMCS.ShowLevelFailedObjects ();
	}

	void PlayFinalLapAudio () {
		if (PlayerPrefs.GetInt ("SOUND", 0) == 1 && CanPlaySound) {
			FinalLapAudio.SetActive (true);
		}
	}

	void Update () {

		// A FinalLap of 100 or more is shown as an endless race, whatever CurrentLap is.
		if (FinalLap >= 100) {
			LApTExt.text = "Endless";
		}else if (CurrentLap <= FinalLap) {
			// Knockout mode shows only the lap number, without a total.
			if (!knock_out) {
				LApTExt.text = CurrentLap + "/" + FinalLap;
			} else {
					LApTExt.text = CurrentLap + string.Empty;
			}
		} else {
			// Past the last lap the label stays at the total, e.g. FinalLap 3 and CurrentLap 4
			// show "3/3".
			if(!knock_out)
			LApTExt.text = FinalLap + "/" + FinalLap;
			else
				LApTExt.text = CurrentLap + string.Empty;
		}

		// The completion sequence fires a single time even though Update keeps running.
		if (CanShowFireWorks && !completionFired) {
			// Completion is the crossing after the final lap, so with FinalLap 3 it is the one
			// that makes CurrentLap 4.
			if (CurrentLap == (FinalLap + 1) || eliminator.complete_on_eliminate) {
				completionFired = true;

				if (Application.loadedLevelName != "Level_Tutorial") {
					Invoke ("OnLevelComplete", 0f);
				} else if (Application.loadedLevelName == "Level_Tutorial") {
					Invoke ("OnTutorialComplete", 0f);
				}
			}
		}

		if (CurrentLap == FinalLap) {
			PlayerPrefs.SetInt ("FINAL_LAP", 1);
		}

		// Can_Ccheck is cleared when a lap is counted and set again only beyond 20 units, so a car
		// lingering between 7 and 20 units counts one lap.
		if (Vector3.Distance(transform.position, PlayerCar.position) <= 7 && Can_Ccheck) {
			Can_Ccheck = false;

			CurrentLap++;

			// The crossing that makes CurrentLap 1 and crossings past FinalLap get no lap-complete
			// animation or sound.
			if (CurrentLap != 1 && CurrentLap<=FinalLap) {

				if (PlayerPrefs.GetInt ("MOTION_BLUR", 0) == 0 && PlayerPrefs.GetInt ("SLOW_EFFECT", 0) == 0) {
					MCAPCS.PlayLapCompleteAnim ();
				}

				if (PlayerPrefs.GetInt ("SOUND", 0) == 1 && CanPlaySound) {
					LapCompleteAudio.SetActive (true);
				}
			}

			if (CurrentLap == FinalLap) {
				// Runs 1.5 s after the crossing that starts the last lap.
				Invoke ("PlayFinalLapAudio", 1.5f);
			}

		} else if (Vector3.Distance(transform.position, PlayerCar.position) > 20) {
			EnableLapCheck ();
		}
	}
}
