using UnityEngine;

public class SwipeCS : MonoBehaviour
{
	/*
	 * This script controls all the swipe inputs in the gameplay.
	 * 
	 * Left and Right swipe techniques are normal. just rotating the car to left and right.
	 * 
	 * An up swipe makes the player jump when it is not on a bridge.
	 * 
	 * Holding the push area pushes the car.
	 * 
	 * */

	public	float swape_distt;
	private Vector2  start_point;
	private Vector2  end_point;
	
	private Vector2  current_swipe_dir;
	private Vector2  current_swipe_dirY;
	
	bool move;
	float move_pos;
	bool move_towards;
	
	public bool  wait_for_touch_again;		
	
	public bool SwipingRight;
	public bool SwipingLeft;	
	public bool SwipingUp;

	public MainCamAnimationPlayerCS MCAPCS;
	public PlayerCarAI_CS PCAICS;
	public GameObject SlowEffectUI;
	public GameObject BoostEffectUI;
	public GameObject BoostSheild;
	public GameObject BoostActivatedSound;
	public GameObject SlowActivatedSound;
	public Game_Manager_CS	GMCS;

	public GameObject SlowHand;
	public GameObject BoostHand;
	private Rect boost_rect;
	private Rect boost_rect_texture;
	private string Status = "No Value";

	public GameObject NoMoreSlowAudio;
	public GameObject NoMoreBoostAudio;

	public Texture boost_texture;

	public GameObject SlowEffect;
	public GameObject BlurrEffect;
	public bool JumpDelay;
	
	public hoMove ParentIMove;
	private Rect swipe_rect;
	private int pushFinger = -1;		// The finger holding the push area, -1 when none

	public int BridgeStartingPoint1   = 1000;
	public int BridgeStartingPoint2   = 1000;


	// Use this for initialization
	void Start ()
	{
		/*
		 * Setting the area for the swipe controlling.
		 * Setting bolleans initial values to false.
		 * SettingPlayerPrefs initial values.
		 * Disabling Effects.
		 * 
		 * */

		boost_rect = new Rect(Screen.width*0.2f, Screen.height*0f, Screen.width*0.35f, Screen.height*0.2f);
		// The swipe area starts at 22% of screen height, just above the push area's top edge at
		// 20%, so a touch is never handled as both a push and a swipe.
		swipe_rect = new Rect (Screen.width*0f,Screen.height*0.22f,	Screen.width*0.65f, Screen.height*0.7f);

		move = false;			
		move_pos = 0;
		wait_for_touch_again = false;

		// These flags are reset on every scene start because PlayerPrefs persists them between
		// sessions, and a stale 1 would block the next boost or slow.
		PlayerPrefs.SetInt ("MOTION_BLUR", 0);
		PlayerPrefs.SetInt ("SLOW_EFFECT", 0);

		PlayerPrefs.SetInt ("SLOW_AUDIO_ONCE", 0);
		PlayerPrefs.SetInt ("BOOST_AUDIO_ONCE", 0);

		BlurrEffect.SetActive (false);		
		SlowEffect.SetActive (false);

	}

	void CanJumpNow ()
	{
		JumpDelay = false;
	}


	void computer_control ()
	{
		if(Input.GetKeyDown("right")){
			
			SwipingRight = true;
			SwipingLeft = false;
			Status = "Right";
			
		}
		else if(Input.GetKeyDown("left")){
			SwipingRight = false;
			SwipingLeft = true;
			Status = "Left";

		}
		else if(Input.GetKeyDown("up") && (ParentIMove.currentPoint < BridgeStartingPoint1 || ParentIMove.currentPoint > BridgeStartingPoint2)){
			
			Status = "Up";
			if(PlayerPrefs.GetInt("Playing_Start_Up_Animation", 0) == 0 && !SwipingUp && !JumpDelay)
			{
				SwipingUp = true;
				JumpDelay = true;
				// JumpDelay stops a second jump for 1 second after SwipingUp is set, even if
				// SwipingUp is cleared sooner.
				Invoke("CanJumpNow",1);
			}
			
		}
		else if(Input.GetKeyDown("down")){
			Status = "Down";
			
		}
		else{
			SwipingRight = false;
			SwipingLeft = false;
		}
	}
	
	void Update ()
	{
		//if player dies then we must not check for swipes.

		if(PlayerPrefs.GetString("LEVEL_FAILED_REASON", "No Reason") == "No Reason" && PlayerPrefs.GetInt("RACE_COMPLETED", 0) == 0)
		{
			toch_inputs();
		}//if the level is not failed
	}//end of update method
	
	void toch_inputs()
	{
		Touch[] tcs = Input.touches;
		if(Input.touches.Length > 0)
		{
			// Every touch is handled, so one finger can hold the push area while another swipes.
			// The start point is shared, though, so two swiping fingers overwrite each other.
			for (int i = 0; i < tcs.Length; i++) {
							
				Touch tch = tcs [i];
				
				Vector2 tch_pos = tch.position;
				if(boost_rect.Contains(tch_pos))
				{
					// Push starts on Began and stops when that finger ends, is Canceled or slides
					// out (branch below); other fingers ending here leave it alone.
					if(tch.phase == TouchPhase.Began)
					{
						pushFinger = tch.fingerId;
					PCAICS.instance.OnPushButtonEnter();
						PlayerFuelManagerCS.instance.Pusing();
					} else if ((tch.phase == TouchPhase.Ended || tch.phase == TouchPhase.Canceled) && tch.fingerId == pushFinger) {
						pushFinger = -1;
					PCAICS.instance.OnPushButtonExit();
						PlayerFuelManagerCS.instance.StopPusing();
					}
				}//End of Rect Contains
				else if(tch.fingerId == pushFinger)
				{
					pushFinger = -1;
					PCAICS.instance.OnPushButtonExit();
					PlayerFuelManagerCS.instance.StopPusing();
				}
				else if(tch.phase == TouchPhase.Began)
				{
					//record the start  touches
					
					start_point = new Vector2(tch.position.x, tch.position.y);
					current_swipe_dir = new Vector2(0, 0);
				}
				else if(tch.phase == TouchPhase.Moved)
				{
					//record the end  touches
					
					end_point = new Vector2(tch.position.x, tch.position.y);
					current_swipe_dir = end_point - start_point;
					jump_direction();
				}
				else if(tch.phase == TouchPhase.Ended ||
				        tch.phase == TouchPhase.Canceled||
				        tch.phase == TouchPhase.Stationary )  {
					reset_touch_value();
				}//End of touch phase end canceled stationary

			}//End of touches
		}
	}

	void jump_direction()
	{
		// wait_for_touch_again keeps one swipe from firing repeatedly while the finger keeps
		// moving. Left and right set it, and only CanTouchNow clears it.
		if(!wait_for_touch_again)
		{
			//change the current_direction
			if(end_point.x - start_point.x > (1.5f*swape_distt))
			{
				Status = "Right";
				move_right();
				
			}
			else if(end_point.x - start_point.x < (1.5f*-swape_distt))
			{
				Status = "Left";
				move_left();
				
			}
			else if(end_point.y - start_point.y > (2f * swape_distt) && (ParentIMove.currentPoint < BridgeStartingPoint1 || ParentIMove.currentPoint > BridgeStartingPoint2))
			{
				//Up
				Status = "Up";
				if(PlayerPrefs.GetInt("Playing_Start_Up_Animation", 0) == 0 && !SwipingUp && !JumpDelay)
				{
					wait_for_touch_again = true;
					// Only the jump schedules CanTouchNow. After a left or right swipe, this
					// component never clears the flag itself.
					Invoke("CanTouchNow",0.5f);
					SwipingUp = true;
					JumpDelay = true;
					Invoke("CanJumpNow",1);
				}
			}
			else if(end_point.y - start_point.y < (2f * -swape_distt)){
				//Down
				Status = "Down";
			}
		}
	}

	void reset_touch_value()
	{
		current_swipe_dir = new Vector2(0, 0);
		Status = " ";

	}
	
	public void ResumeGamePlay()
	{
		Time.timeScale = 1f;
		PCAICS.NormalSpeed();
		PlayerPrefs.SetInt ("MOTION_BLUR", 0);
		PlayerPrefs.SetInt ("SLOW_EFFECT", 0);
		
		BoostActivatedSound.active = false;
		SlowActivatedSound.active = false;

		BlurrEffect.SetActive(false);		
		SlowEffect.SetActive(false);
	}


	void CanTouchNow()
	{
		wait_for_touch_again = false;
	}
	
	void move_left()
	{
		SwipingRight = false;
		SwipingLeft = true;
		wait_for_touch_again = true;
		
	}
	void move_right()
	{
		SwipingRight = true;
		SwipingLeft = false;
		wait_for_touch_again = true;
		
	}
	
	/// <summary>
	/// This is named OnGUIs, not OnGUI, so Unity never calls it and the debug labels never draw.
	/// </summary>
	void OnGUIs()
	{
		GUI.Label( new Rect(Screen.width * 0.25f, Screen.height * 0.3f, 200, 40),  "Status :" + Status);
		GUI.Label( new Rect(Screen.width * 0.25f, Screen.height * 0.4f, 200, 40),  "wAITfORtOUCH :" + wait_for_touch_again);
	}
}
