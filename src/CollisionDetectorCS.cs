using UnityEngine;

/// <summary>
/// Crashes the horse when it runs into a hurdle's rod: the hurdle is knocked, the camera plays its
/// hurdle-hit clip and shakes, and the revive screen opens 3 seconds later unless the race is complete.
/// </summary>
public class CollisionDetectorCS : MonoBehaviour {

	public Game_Manager_CS GMCS;
	public MainCamAnimationPlayerCS MCAPCS;
	public ShakerCS SCS;

	void OnCollisionEnter (Collision obj) {
		// Knocked rods are retagged "NotHurdle", so each hurdle crashes the horse once.
		if (obj.collider.gameObject.tag == "Hurdle") {
			obj.collider.transform.parent.GetComponent<RodForceApplier> ().AddForceToHurdleRods ();
			MCAPCS.PlayHurdleHitAnimationAnim ();
			SCS.shake = 1;

			// PlayerCarAI_CS slows the horse down after one crash.
			PlayerPrefs.SetString ("LEVEL_FAILED_REASON", "Destroyed");

			// WAIT FOR 3 SECONDS AND SHOW REVIVE MENU
			Invoke ("ShowReviveBox", 3);
		}
	}

	// After the finish the level-complete screen stands: no revive screen over it.
	void ShowReviveBox () {
		if (PlayerPrefs.GetInt ("RACE_COMPLETED") != 1) {
			GMCS.ShowReviveObjects ();
		}
	}

	// Not crashed any more: the critical area is passed. REVIVED stays 1 for 3 seconds.
	public void OnRevive () {
		PlayerPrefs.SetString ("LEVEL_FAILED_REASON", "No Reason");
		PlayerPrefs.SetInt ("REVIVED", 1);
		Invoke ("EndRevived", 3);
	}

	void EndRevived () {
		PlayerPrefs.SetInt ("REVIVED", 0);
	}
}
