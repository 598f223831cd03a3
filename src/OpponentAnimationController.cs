/*
 * Chooses an opponent's legacy animation each frame from its mover speed as a fraction of
 * HomoveMaxSpeed. At 0.05 or below it plays Idlle, and up to 0.3 it plays Tarsus. Above 0.3 it
 * plays the running clip at a speed that follows the fraction, or the jump clip while a jump is
 * active. A jump starts only above 0.3 and ends after one second, and setting TestJump triggers
 * one jump on the next frame.
 */
using UnityEngine;

public class OpponentAnimationController : MonoBehaviour 
{

	public iMove OppImove;

	private bool JUMP = false;

	public bool TestJump = false ;

	public float HomoveMaxSpeed = 60.0f;

	public string RunningAnimationName = "Give Running Animation Name"; 

	public float RunningAnimationSpeed = 1.0f ;

	public string JumpAnimationName = "Give Jump Animation Name" ; 

	// Use this for initialization
	void Start () 
	{
	
	}
		
	public void PlayJumpAnimation ()
	{
		// A jump requested while one is active is ignored, and its one-second timer is not
		// restarted.
		if (JUMP == false)
		{
			// This reads the fraction from the latest Update. When TestJump triggers the call,
			// that is the previous frame's value, because the fraction is recomputed afterwards.
			if (RunningAnimationSpeed > 0.3f)
			{
				JUMP = true ;

				this.Invoke ("StopJumpAnimation" , 1.0f);
			}
		}
	}


	public void StopJumpAnimation ()
	{
		JUMP = false ;
	}

	// Update is called once per frame
	void Update ()
	{
		if (TestJump)
		{
			TestJump = false ;
			PlayJumpAnimation ();
		}
	

		RunningAnimationSpeed = OppImove.speed / HomoveMaxSpeed;
	
			if(RunningAnimationSpeed <= 0.05f)
			{
			if(!this.GetComponent<Animation>().IsPlaying("Idlle"))
			{
			this.GetComponent<Animation>().CrossFade("Idlle", 0.1f);
			}
			}
			else if(RunningAnimationSpeed > 0.05f && RunningAnimationSpeed <= 0.3f)
			{
			if(!this.GetComponent<Animation>().IsPlaying("Tarsus"))
			{
			this.GetComponent<Animation>().CrossFade("Tarsus", 0.1f);
			}
			}
			else if(RunningAnimationSpeed > 0.3f)
			{
				
			if (JUMP == false)
			{
				// Running playback never drops below 0.6: a fraction of 0.4 still plays at 0.6,
				// while 0.9 plays at 0.9.
				if (RunningAnimationSpeed < 0.6f)
				{
			this.GetComponent<Animation>()[RunningAnimationName].speed = 0.6f ;
			
				}
				else
				{
				this.GetComponent<Animation>()[RunningAnimationName].speed = RunningAnimationSpeed ;
				}

			if(!this.GetComponent<Animation>().IsPlaying(RunningAnimationName))
			{
					this.GetComponent<Animation>().CrossFade(RunningAnimationName , 0.1f);
			}
			}

		else if (JUMP == true)
		{
					// If the fraction falls to 0.3 or below during a jump, the idle or Tarsus
					// branch takes over, while JUMP still clears after its second.
					this.GetComponent<Animation>()[JumpAnimationName].speed = 1.5f ;

					if (!this.GetComponent<Animation>().IsPlaying(JumpAnimationName))
					{
			this.GetComponent<Animation>().CrossFade(JumpAnimationName , 0.1f);
			}
		}

	}
		
}

}
