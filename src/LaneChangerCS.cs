using UnityEngine;

/// <summary>
/// Moves the car from one lane to the next by playing that move's clip on this object's Animation, at
/// LaneChangingSpeed (raised per lap by LaneChangeAnimSpeedManager).
/// </summary>
public class LaneChangerCS : MonoBehaviour {

	public float LaneChangingSpeed;

	public void PlayMovingFromLeftToMiddle () {
		PlayMove ("MovingFromLeftToMiddle");
	}

	public void PlayMovingFromMiddleToRight () {
		PlayMove ("MovingFromMiddleToRight");
	}

	public void PlayMovingFromMiddleToLeft () {
		PlayMove ("MovingFromMiddleToLeft");
	}

	public void PlayMovingFromRightToMiddle () {
		PlayMove ("MovingFromRightToMiddle");
	}

	void PlayMove (string clip) {
		gameObject.GetComponent<Animation> () [clip].speed = LaneChangingSpeed;
		gameObject.GetComponent<Animation> ().CrossFade (clip, 0.01f);
	}
}
