using UnityEngine;

public class PlayerCarSoundManagerCS : MonoBehaviour {

	public AudioSource CarSound;				// Car Sound Source
	public float val = 0f;						// Val

	// Car Sounds Settings
	public float MaxVolume = 1f;				// Car Sound Max Volume
	public float CarMinSpeed = 100f;			// Car Minimum Required Speed To Make Sound
	public float CarMaxSpeed = 200f;			// Car Maximum Required Speed To Make Sound
	public float CarSoundMinPitch = 0.5f;		// Car Sound Minimum Pitch
	public float CarSoundMaxPitch = 1.5f;		// Car Sound Maximum Pitch


	void Start() {
		// REGULAR SET
		CheckAndPlay();

		// Starts a self-rescheduling loop that periodically drops pitch.
		Invoke ("DecreasePitch", 5f);
	}


	void Update() {

		// SET BACKGROUN AUDIO SOURCE
		CheckAndPlay();
		

		// ENGINE SOUND
		play_engine_sound ();
	}


	void DecreasePitch() {
		val = 1.1f;

		// Integer Range excludes the upper bound, so values are 1 to 5 and one case always
		// reschedules.
		switch(Random.Range (1, 6)) {

		case 1:
			Invoke ("DecreasePitch", 5f);
			break;
		case 2:
			Invoke ("DecreasePitch", 4.5f);
			break;
		case 3:
			Invoke ("DecreasePitch", 4f);
			break;
		case 4:
			Invoke ("DecreasePitch", 5.5f);
			break;
		case 5:
			Invoke ("DecreasePitch", 3.5f);
			break;
		}
	}




	/// <summary>
	/// Pitch maps mover speed linearly from CarMinSpeed..CarMaxSpeed onto the pitch range, then
	/// divides by val; e.g. speed 150 gives 1.0, and 0.909 just after val resets to 1.1.
	/// </summary>
	void play_engine_sound() {

		// DYNAMIC PITCH
		CarSound.pitch = ( CarSoundMinPitch + ( CarSoundMaxPitch - CarSoundMinPitch) * ((gameObject.GetComponent<hoMove>().speed 
		                                                                                 - CarMinSpeed)/(CarMaxSpeed - CarMinSpeed)) ) / val;
		
		// val returns to 1 over about 100 frames, so each dip fades out.
		if (val > 1f) {
			val -= 0.001f;
		}
    }
		
		
    void CheckAndPlay() {
			
        // Tutorial pause or zero timeScale mutes first, before the sound-setting checks.
        if (Application.loadedLevelName == "Level_Tutorial" && Time.timeScale == 0F) {
				CarSound.volume = 0f;
		}
		else if (Application.loadedLevelName == "Level_Tutorial" && PlayerPrefs.GetInt ("IS_PAUSED", 0) == 1) {
			CarSound.volume = 0f;
		}
		else if (PlayerPrefs.GetInt ("SOUND", 0) == 1 && PlayerPrefs.GetInt("Showing_TUTORAIL", 0) == 1 
				 && Time.timeScale == 0F) {
			CarSound.volume = 0f;
		}
		else if (PlayerPrefs.GetInt ("SOUND", 0) == 1 && PlayerPrefs.GetInt ("IS_PAUSED", 0) == 0) {
				
				// SET CAR VOLUME
				if (PlayerPrefs.GetInt ("SLOW_EFFECT", 0) == 0) {
					
					CarSound.volume = MaxVolume;
				}
				
				else if (PlayerPrefs.GetInt ("SLOW_EFFECT", 0) == 1) {
					
					// Slow effect plays the engine at a third of MaxVolume.
					CarSound.volume = MaxVolume / 3;
				}
			}
		else {
				
				// IF SOUND OFF
				CarSound.volume = 0f;
			}
	}



}
