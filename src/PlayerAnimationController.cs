/*
 * Picks the character's animation each frame from the mover's speed as a fraction of
 * HomoveMaxSpeed: idle, a slow clip, running scaled with speed, or a one-second jump that
 * overrides running.
 */
using UnityEngine;

public class PlayerAnimationController : MonoBehaviour { 

	public hoMove PlayerHomove;
	private bool JUMP;
	public bool TestJump;
	public float HomoveMaxSpeed=60;
	
	public string RunningAnimationName = "Give Running Animation Name";
	public float RunningAnimationSpeed=1;
	public string JumpAnimationName="Give Jump Animation Name";

	void Start () {
	
	}
	
	public void PlayJumpAnimation()
	{
		// A jump starts only above the running threshold and not during another jump; JUMP is
		// cleared one second later.
		if(!JUMP &&RunningAnimationSpeed > 0.3f)
		{
			JUMP = true;
			Invoke("StopJumpAnimation",1);
		}
	}
	public void StopJumpAnimation()
	{
		JUMP = false;
	}
	void Update () {
		// TestJump lets a jump be triggered from the inspector and resets itself.
		if(TestJump){TestJump=false; PlayJumpAnimation();}
		// E.g. speed 30 with a max of 60 gives 0.5, which falls in the running branch and plays at
		// the 0.6 floor.
		RunningAnimationSpeed = PlayerHomove.speed/HomoveMaxSpeed;
		if(RunningAnimationSpeed <=0.05f)
		{
			if(!GetComponent<Animation>().IsPlaying("Idlle"))
			{
				 GetComponent<Animation>().CrossFade("Idlle",0.1f);
			}
		}
		else if(RunningAnimationSpeed >0.05f&& RunningAnimationSpeed <=0.3f)
		{
			if(!GetComponent<Animation>().IsPlaying("Tarsus"))
			{
				GetComponent<Animation>().CrossFade("Tarsus",0.1f);
			}
		}
		else if(RunningAnimationSpeed >0.3f)
		{
			if(!JUMP)
			{	
				if(RunningAnimationSpeed < 0.6)
				{
					GetComponent<Animation>()[RunningAnimationName].speed = 0.6f;
				}
				else
				{
					GetComponent<Animation>()[RunningAnimationName].speed = RunningAnimationSpeed;
				}
				
				// The IsPlaying checks keep the crossfade from restarting every frame.
				if(!GetComponent<Animation>().IsPlaying(RunningAnimationName))
				{
					GetComponent<Animation>().CrossFade(RunningAnimationName,0.1f);
				}
			}
			else if(JUMP)
			{
				GetComponent<Animation>()[JumpAnimationName].speed = 1.5f;
				if(!GetComponent<Animation>().IsPlaying(JumpAnimationName))
				{
					GetComponent<Animation>().CrossFade(JumpAnimationName,0.1f);
				}
			}
		}
	}
}
