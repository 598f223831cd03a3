/*
 * Plays this camera's Animation clips. Start runs the intro shot, holds Playing_Start_Up_Animation
 * at 1 for 3 s, and with sound on briefly enables two voice-line objects. Other scripts call the
 * public methods to cross-fade into boost, slow, hurdle-hit, lap-complete or race-complete shots.
 */
using UnityEngine;

public class MainCamAnimationPlayerCS : MonoBehaviour {
	public GameObject GetReadyAudio;
	public GameObject LetsStartAudio;
	void Start () {

		PlayRandomAnimation ();
		PlayerPrefs.SetInt ("Playing_Start_Up_Animation",1);
		Invoke ("StartUpAnimComplete", 3f);

		// Get-ready audio is on from 0.1 s to 2 s and lets-start audio from 1 s to 2 s, so the two
		// overlap for a second.
		if (PlayerPrefs.GetInt ("SOUND", 0) == 1) {
			Invoke ("PlayGetReadyAudio", 0.1f);
			Invoke ("DisGetReadyAudio", 2f);
		}

		if (PlayerPrefs.GetInt ("SOUND", 0) == 1) {
			Invoke ("PlayLetsStartAudio", 1f);
			Invoke ("DisLetsStartAudio", 2f);
		}
	}

	void DisGetReadyAudio () {
		GetReadyAudio.SetActive (false);
	}

	void PlayGetReadyAudio () {
		GetReadyAudio.SetActive (true);
	}

	void DisLetsStartAudio () {
		LetsStartAudio.SetActive (false);
	}

	void PlayLetsStartAudio () {
		LetsStartAudio.SetActive (true);
	}

	void StartUpAnimComplete () {
		PlayerPrefs.SetInt ("Playing_Start_Up_Animation", 0);
	}


	void Update () {
	}

	public void PlayBoostAnim () {
		// Speed is reset to normal before each boost fade.
		gameObject.GetComponent<Animation> () ["CamAnimation12_BoostNew"].speed = 1.0f;
		gameObject.GetComponent<Animation> ().CrossFade("CamAnimation12_BoostNew", 0.01f);
	}

	public void PlaySlowAnim () {
		gameObject.GetComponent<Animation> ().CrossFade("CamAnimation9_Slow", 0.01f);
	}

	public void PlayHurdleHitAnimationAnim () {
		gameObject.GetComponent<Animation> ().CrossFade("CamAnimationHurdleHit", 0.01f);
	}

	public void PlayLapCompleteAnim () {
		gameObject.GetComponent<Animation> ().CrossFade("CamAnimationLapComplete", 0.01f);
	}

	public void PlayRaceCompleteAnim () {
		// The integer Random.Range excludes its upper bound, so this yields only 1 or 2 and picks
		// between the two shots evenly.
		switch (Random.Range (1, 3)) {
			
		case 1:
			gameObject.GetComponent<Animation> ().CrossFade("CamAnimation17_RaceComplete", 0.01f);
		break;
			
		case 2:
			gameObject.GetComponent<Animation> ().CrossFade("CamAnimation18_RaceComplete2", 0.01f);
		break;
		}
	}

	public void PlayRandomAnimation () {
		// The intro shot is skipped while MOTION_BLUR or SLOW_EFFECT is stored as nonzero.
		if (PlayerPrefs.GetInt ("MOTION_BLUR", 0) == 0 && PlayerPrefs.GetInt ("SLOW_EFFECT", 0) == 0) {
			gameObject.GetComponent<Animation> ().CrossFade("HorseStartCamAnimation1", 0.01f);
		}
	}


}
