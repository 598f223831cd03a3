/*
 * Cycles idle states forever: Idle03 holds for a random 1 to 2 seconds, then a randomly chosen
 * clip plays before Idle03 returns.
 */
using UnityEngine;

public class PlayRandomIdleAnimation : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Invoke("PlaySimpleIdleAnimationn",0);
	}
	
	void PlayRandomIdleAnimationn()
	{
		// The upper bound is excluded, so this yields 1 to 3; cases 1 and 3 both pick Idle02,
		// giving it two chances in three.
		switch(Random.Range(1,4))
		{
		case 1: GetComponent<Animation>().CrossFade("Idle02",0.1f);Invoke("PlaySimpleIdleAnimationn",2.875f);
			break;
		case 2: GetComponent<Animation>().CrossFade("Idle01",0.1f);Invoke("PlaySimpleIdleAnimationn",2.042f);
			break;
		case 3: GetComponent<Animation>().CrossFade("Idle02",0.1f);Invoke("PlaySimpleIdleAnimationn",2.875f);
			break;
		}
	}
	void PlaySimpleIdleAnimationn()
	{
		GetComponent<Animation>().CrossFade("Idle03",0.2f);
		// Yields 1 to 6, which maps to delays from 1.0 to 2.0 seconds in 0.2 second steps.
		switch(Random.Range(1,7))
		{
		case 1: Invoke("PlayRandomIdleAnimationn",1);
			break;
		case 2: Invoke("PlayRandomIdleAnimationn",1.2f);
			break;
		case 3: Invoke("PlayRandomIdleAnimationn",1.4f);
			break;
		case 4: Invoke("PlayRandomIdleAnimationn",1.6f);
			break;
		case 5: Invoke("PlayRandomIdleAnimationn",1.8f);
			break;
		case 6: Invoke("PlayRandomIdleAnimationn",2);
			break;
		}
	}
}
