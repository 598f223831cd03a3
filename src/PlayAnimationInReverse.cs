/*
 * PlayReverseAnimation waits DelayTime seconds, then plays the named clip backwards.
 */
using UnityEngine;

public class PlayAnimationInReverse : MonoBehaviour {

	public float DelayTime;
	public string AnimationName="Enter Animation Name";
	// Use this for initialization
	void Start () {
		
	}
	
	public void PlayReverseAnimation () {
		Invoke("PlayDelayed",DelayTime);
	}
	void PlayDelayed()
	{
		GetComponent<Animation>()[AnimationName].speed =-1;
		// Starting at the clip's end lets the negative speed run it from the last frame back to
		// the first.
		GetComponent<Animation>()[AnimationName].time =GetComponent<Animation>()[AnimationName].length;

		GetComponent<Animation>().Play(AnimationName);

	}
}
