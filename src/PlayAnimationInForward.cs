/*
 * PlayAnimation waits DelayTime seconds, then plays the named clip at AnimationSpeed; the name
 * must match a clip on the Animation component.
 */
using UnityEngine;

public class PlayAnimationInForward : MonoBehaviour {

	public float DelayTime;
	public string AnimationName="Enter Animation Name";
	public float AnimationSpeed = 1;
	// Use this for initialization
	void Start () {
		
	}
	
	public void PlayAnimation () {
		Invoke("PlayDelayed",DelayTime);
	}
	void PlayDelayed()
	{
		GetComponent<Animation>()[AnimationName].speed = AnimationSpeed;
		GetComponent<Animation>().Play(AnimationName);
	}
}
