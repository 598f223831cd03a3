using UnityEngine;

using UnityEngine.UI;


public class PlayerFuelManagerCS : MonoBehaviour {

	// STATIC INSTANCE
	public static PlayerFuelManagerCS instance;

	// REGULAR VALUES
	public RectTransform FuelBarImg;
	private bool Once = false;
	public bool REFILL = false;
	public Game_Manager_CS GMCS;

	public Text FuelPercText;
	public float FuelPercentage;

	// NEW - FUEL
	public float FuelConsumtionSpeed = 0.05f;

	// when game starts
	void Start() {
		// SET INSTANCE
		instance = this;
	}
	
	// UPDATE IS CALLED ONCE PER FRAME
	void Update() {
        // Truncated to a whole percent, so jump's 10% gate fails at 10.9.
        FuelPercentage = (int) (this.gameObject.GetComponent<Image> ().fillAmount * 100f);

		FuelPercText.text = string.Empty + FuelPercentage + "%";

		if (REFILL == false) {

			// Drain is frame-rate independent: default 0.05 per second empties a full bar in 20 s.
			if (this.gameObject.GetComponent<Image> ().fillAmount >= 0.000001f) {
				if (PlayerPrefs.GetInt ("Showing_TUTORAIL") == 0) {
					this.gameObject.GetComponent<Image> ().fillAmount -= FuelConsumtionSpeed * Time.deltaTime;
				}
			} else if (Once == false) {
				// SET ONCE
				Once = true;
				
				// WAIT FOR 3 SECONDS AND SHOW LOSE MENU
				Invoke ("ShowLevelFailBox", 3);

				// FUEL IS FINISHED
				if (PlayerPrefs.GetString ("LEVEL_FAILED_REASON", "No Reason") == "No Reason") {
					PlayerPrefs.SetString ("LEVEL_FAILED_REASON", "Horse Is Tired");
				}
			}
		}
		else {
			// RESET REFILL
			REFILL = false;

			// REFILL FUEL IMAGE AMOUNT
			if (this.gameObject.GetComponent<Image>().fillAmount <= 0.95f) {
				this.gameObject.GetComponent<Image>().fillAmount += 0.05f;
			} else if (this.gameObject.GetComponent<Image>().fillAmount <= 1f && this.gameObject.GetComponent<Image>().fillAmount > 0.95f) {
				this.gameObject.GetComponent<Image>().fillAmount = 1;
			}
		}
	} // END


	// WHEN JUMP
	public void OnJump() {
		// SET FUEL DECREMENT 
		if (this.gameObject.GetComponent<Image> ().fillAmount >= 0.050001f && PlayerPrefs.GetInt ("Showing_TUTORAIL") == 0) {
			this.gameObject.GetComponent<Image> ().fillAmount -= 0.05f;
		}
	}

	// PUSHING CONTROLLER
	public void Pusing() {
		// Pusing and StopPusing must be paired; an unmatched call leaves drain multiplied or
		// divided by 5.
		FuelConsumtionSpeed = FuelConsumtionSpeed * 5;
	}

	public void StopPusing() {
		FuelConsumtionSpeed = FuelConsumtionSpeed / 5;
	}

	// SHOW LEVEL FAILED OBJECTS = METHOD
	void ShowLevelFailBox() {
		if (PlayerPrefs.GetInt ("RACE_COMPLETED") != 1) {
			GMCS.ShowLevelFailedObjects ();
		
			// FUEL IS FINISHED
			PlayerPrefs.SetString ("LEVEL_FAILED_REASON", "Horse Is Tired");
		}
	}
	
} // END CLASS
