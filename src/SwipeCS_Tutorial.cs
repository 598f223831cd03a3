/*
 * Runs a timed swipe tutorial: the game freezes while each hint shows, and the matching swipe
 * unfreezes it and schedules the next hint with Invoke. The steps go right/left, then up (boost),
 * then down (slow), then a finish text, then TMN's completion objects. HelpNumber holds the
 * current step and decides which swipes Update accepts. Boost and slow state is shared through the
 * MOTION_BLUR and SLOW_EFFECT PlayerPrefs keys, which ResumeGamePlay clears.
 */
using UnityEngine;

public class SwipeCS_Tutorial : MonoBehaviour
{
	/// <summary>
	/// Swipe threshold in screen pixels: horizontal drags must exceed 1.5 times it and vertical
	/// drags 2 times it. For example, with 40 a 61-pixel drag to the right counts but a 60-pixel
	/// drag does not.
	/// </summary>
	public	float swape_distt;
	private Vector2  start_point;
	private Vector2  end_point;
	
	private Vector2  current_swipe_dir;
	private Vector2  current_swipe_dirY;
	
	bool move;
	float move_pos;
	bool move_towards;
	
	/// <summary>
	/// While true, Update ignores every swipe. move_left and move_right set it, and only the
	/// Show*Help methods clear it.
	/// </summary>
	public bool  wait_for_touch_again;		
	
	/// <summary>
	/// Set by the last accepted horizontal swipe; no code in this class clears them.
	/// </summary>
	public bool SwipingRight;
	public bool SwipingLeft;	

	public MainCamAnimationPlayerCS MCAPCS;
	public PlayerCarAI_CS PCAICS;
	public GameObject SlowEffectUI;
	public GameObject BoostEffectUI;
	public GameObject BoostSheild;
	public GameObject BoostActivatedSound;
	public GameObject SlowActivatedSound;

	public GameObject SlowHand;
	public GameObject BoostHand;
	private string Status = "No Value";

	public GameObject NoMoreSlowAudio;
	public GameObject NoMoreBoostAudio;

	public GameObject SlowEffect;
	public GameObject BlurrEffect;

	public TutorialManagerNew TMN;

	public GameObject SwipeRLAudio;
	public GameObject SwipeUpAudio;
	public GameObject SwipeDownAudio;
	public GameObject TutorialRightLeftObjects;
	public GameObject TutorialUpObjects;
	public GameObject TutorialDownObjects;
	public GameObject TutorialCompTextObjects;

	/// <summary>
	/// Step values are 0 before the first hint, 1 for right/left, 2 for up, 3 for down and 5
	/// between hints. Left/right swipes act only at 1 or 5, up only at 2 and down only at 3.
	/// </summary>
	public int HelpNumber;

	// Use this for initialization
	void Start ()
	{
		move = false;			
		move_pos = 0;
		wait_for_touch_again = false;

		PlayerPrefs.SetInt ("MOTION_BLUR", 0);
		PlayerPrefs.SetInt ("SLOW_EFFECT", 0);

		PlayerPrefs.SetInt ("SLOW_AUDIO_ONCE", 0);
		PlayerPrefs.SetInt ("BOOST_AUDIO_ONCE", 0);

		BlurrEffect.SetActive (false);		
		SlowEffect.SetActive (false);

		// The first hint appears after 3 seconds of play.
		Invoke("ShowRightLeftHelp", 3f);
	}

	public void ShowRightLeftHelp()
	{
		// Freezes gameplay until the right swipe arrives. Update still runs and reads touches at
		// time scale 0.
		Time.timeScale = 0;

		// Re-arms swipe detection, which an earlier left/right move may have blocked.
		wait_for_touch_again = false;

		HelpNumber = 1;
		TutorialRightLeftObjects.SetActive(true);
		TutorialUpObjects.SetActive(false);
		TutorialDownObjects.SetActive(false);

		// Voice hints play only when the SOUND key is 1; a missing key reads as 0 and counts as
		// off.
		if(PlayerPrefs.GetInt ("SOUND", 0) == 1)
		{
			SwipeRLAudio.SetActive(true);
		}
	}
	
	public void DisableRightLeftHelp()
	{
		// Time is restored before the Invoke below, because a scheduled call does not advance
		// while time is frozen.
		Time.timeScale = 1;

		// Step 5 lets left/right swipes act again but blocks up and down until the next hint.
		HelpNumber = 5;
		TutorialRightLeftObjects.SetActive(false);
		TutorialUpObjects.SetActive(false);
		TutorialDownObjects.SetActive(false);

		Invoke("ShowUpHelp", 3f);
	}	
	
	public void ShowUpHelp()
	{
		Time.timeScale = 0;

		wait_for_touch_again = false;

		HelpNumber = 2;
		TutorialRightLeftObjects.SetActive(false);
		TutorialUpObjects.SetActive(true);
		TutorialDownObjects.SetActive(false);

		if(PlayerPrefs.GetInt ("SOUND", 0) == 1)
		{
			SwipeUpAudio.SetActive(true);
		}
	}
	
	public void DisableUpHelp()
	{
		Time.timeScale = 1;

		HelpNumber = 5;
		TutorialRightLeftObjects.SetActive(false);
		TutorialUpObjects.SetActive(false);
		TutorialDownObjects.SetActive(false);
		
		// Both this delay and the boost's 6-second ResumeGamePlay start in the same frame, so the
		// down hint appears 2 seconds after the boost ends.
		Invoke("ShowDownHelp", 8f);
	}	
	
	public void ShowDownHelp()
	{
		Time.timeScale = 0;

		wait_for_touch_again = false;

		HelpNumber = 3;
		TutorialRightLeftObjects.SetActive(false);
		TutorialUpObjects.SetActive(false);
		TutorialDownObjects.SetActive(true);

		if(PlayerPrefs.GetInt ("SOUND", 0) == 1)
		{
			SwipeDownAudio.SetActive(true);
		}
	}
	
	public void DisableDownHelp()
	{
		// Keeps the slow-motion speed set by the down swipe. ResumeGamePlay, scheduled 3 scaled
		// seconds after that swipe, brings it back to 1.
		Time.timeScale = 0.5f;

		HelpNumber = 5;
		TutorialRightLeftObjects.SetActive(false);
		TutorialUpObjects.SetActive(false);
		TutorialDownObjects.SetActive(false);
		
		Invoke("ShowFinshText", 5f);
	}	
	
	public void ShowFinshText()
	{
		TutorialCompTextObjects.SetActive(true);
		
		// The completion text stays up for 4 seconds before the dialog replaces it.
		Invoke("ShowDialog", 4f);
		
	}
	
	public void ShowDialog()
	{
		TutorialCompTextObjects.SetActive(false);
		
		TMN.ShowTutorialCompleteObjects();
	}

	
	void Update ()
	{
		//if player dies then we must not check for swipes.
		
		if(PlayerPrefs.GetString("LEVEL_FAILED_REASON", "No Reason") == "No Reason" && PlayerPrefs.GetInt("RACE_COMPLETED", 0) == 0)
		{
		// Only the first touch is read; other fingers are ignored.
		if(Input.touchCount > 0)
					{
						
						Touch tch = Input.GetTouch(0);
						
						if(tch.phase == TouchPhase.Began)
						{
							//record the start  touches
							
							start_point = new Vector2(tch.position.x, tch.position.y);
							current_swipe_dir = new Vector2(0, 0);
						}
						else if(tch.phase == TouchPhase.Moved)
						{
							//record the end  touches
							
							end_point = new Vector2(tch.position.x, tch.position.y);
							// Direction is measured from where the finger went down, not from the
							// last frame. A slow drag therefore counts once its total distance
							// passes the threshold.
							current_swipe_dir = end_point - start_point;
							// Horizontal is tested before vertical. A diagonal drag past the
							// horizontal threshold is taken as left/right even during the up or
							// down step, where it does nothing.
							if(!wait_for_touch_again)
							{
								//change the current_direction
								if(end_point.x - start_point.x > (1.5f * swape_distt))
								{
									Status = "Right";
									// Only steps 1 and 5 pass this test. At step 1 the swipe also
									// ends the right/left hint.
									if(HelpNumber != 0 && HelpNumber != 2 && HelpNumber != 3)
									{
										move_right();
										if(HelpNumber == 1)
										{
											DisableRightLeftHelp();
										}
									}
								}
								else if(end_point.x - start_point.x < (1.5f * -swape_distt))
								{
									Status = "Left";
									if(HelpNumber != 0 && HelpNumber != 2 && HelpNumber != 3)
									{
										move_left();
										if(HelpNumber == 1)
										{
											DisableRightLeftHelp();
										}
									}
								}
								else if(end_point.y - start_point.y > (2 * swape_distt))
								{
									//Up
									if(HelpNumber == 2)
									{
										Status = "Up";
										
										// A boost needs a stored pickup, no start-up animation
										// playing, and neither boost nor slow already active.
										// Setting MOTION_BLUR to 1 makes later up and down swipes
										// fail these checks until ResumeGamePlay clears it.
										if(PlayerPrefs.GetInt("BOOST_PICKUP_NUMBERS", 0) > 0 && PlayerPrefs.GetInt("Playing_Start_Up_Animation", 0) == 0 && PlayerPrefs.GetInt("MOTION_BLUR", 0) == 0 && PlayerPrefs.GetInt("SLOW_EFFECT", 0) == 0)
										{
											PlayerPrefs.SetInt ("MOTION_BLUR", 1);
											
											MCAPCS.PlayBoostAnim();
											
											BoostEffectUI.SetActive(true);
											BoostSheild.SetActive(true);
											
											if(PlayerPrefs.GetInt ("SOUND", 0) == 1)
											{
												BoostActivatedSound.active = true;
											}
											
											// Lifts the hint freeze so the boost plays at normal
											// speed.
											Time.timeScale = 1;
											PCAICS.BoostSpeed();
											BlurrEffect.SetActive(true);
											
											// After 6 seconds of game time ResumeGamePlay restores
											// normal speed and turns the effects off.
											Invoke("ResumeGamePlay", 6f);
											
											if(HelpNumber == 2)
											{
												DisableUpHelp();
											}
										}
										else if(PlayerPrefs.GetInt("BOOST_PICKUP_NUMBERS", 0) <= 0 && PlayerPrefs.GetInt("Playing_Start_Up_Animation", 0) == 0 && PlayerPrefs.GetInt("MOTION_BLUR", 0) == 0 && PlayerPrefs.GetInt("SLOW_EFFECT", 0) == 0)
										{
											//Play Audio saying that no more boost pickup available
											BoostHand.active = true;
											
											// Without a pickup the hint is not dismissed: time
											// stays frozen at step 2 and only the hand prompt
											// shows. BOOST_AUDIO_ONCE, reset to 0 in Start, lets
											// the voice line play just once.
											if(PlayerPrefs.GetInt ("BOOST_AUDIO_ONCE", 0) == 0)
											{
												PlayerPrefs.SetInt ("BOOST_AUDIO_ONCE", 1);
												
												if(PlayerPrefs.GetInt ("SOUND", 0) == 1)
												{
													NoMoreBoostAudio.active = true;
												}
											}
										}
									}
								}

								else if(end_point.y - start_point.y < (2 * -swape_distt) && HelpNumber == 3)
								{
									//Down
									Status = "Down";
									
									// Uses the same checks as the boost branch, but counts slow
									// pickups and sets SLOW_EFFECT instead.
									if(PlayerPrefs.GetInt("SLOW_PICKUP_NUMBERS", 0) > 0 && PlayerPrefs.GetInt("Playing_Start_Up_Animation", 0) == 0 && PlayerPrefs.GetInt("MOTION_BLUR", 0) == 0 && PlayerPrefs.GetInt("SLOW_EFFECT", 0) == 0)
									{
										PlayerPrefs.SetInt ("SLOW_EFFECT", 1);
										
										MCAPCS.PlaySlowAnim();
										
										SlowEffectUI.SetActive(true);
										
										if(PlayerPrefs.GetInt ("SOUND", 0) == 1)
										{
											SlowActivatedSound.active = true;
										}
										
										// Half speed gives the slow effect and also lifts the hint
										// freeze.
										Time.timeScale = 0.5f;
										SlowEffect.SetActive(true);
										
										// ResumeGamePlay sets the speed back to 1 after 3 seconds
										// of scaled time.
										Invoke("ResumeGamePlay", 3f);
										
										if(HelpNumber == 3)
										{
											DisableDownHelp();
										}
									}
									else if(PlayerPrefs.GetInt("SLOW_PICKUP_NUMBERS", 0) <= 0 && PlayerPrefs.GetInt("Playing_Start_Up_Animation", 0) == 0 && PlayerPrefs.GetInt("MOTION_BLUR", 0) == 0 && PlayerPrefs.GetInt("SLOW_EFFECT", 0) == 0)
									{
										//Play Audio saying that no more slow pickup available
										SlowHand.active = true;
										
										// Works like BOOST_AUDIO_ONCE: the missing-slow voice line
										// plays once, while the hand prompt shows on every
										// attempt.
										if(PlayerPrefs.GetInt ("SLOW_AUDIO_ONCE", 0) == 0)
										{
											PlayerPrefs.SetInt ("SLOW_AUDIO_ONCE", 1);
											
											if(PlayerPrefs.GetInt ("SOUND", 0) == 1)
											{
												NoMoreSlowAudio.active = true;
											}
										}
									}
								}
							}
						}
						else if(tch.phase == TouchPhase.Ended ||
						        tch.phase == TouchPhase.Canceled||
						        tch.phase == TouchPhase.Stationary )  {
							// Ended, Canceled and Stationary all clear the direction but keep
							// start_point. After a pause mid-drag, the next Moved still measures
							// from where the finger first went down.
							current_swipe_dir = new Vector2(0, 0);
							Status = " ";
						}
					}
		}
	}
	
	/// <summary>
	/// Ends both boost and slow: restores time scale and car speed, clears both PlayerPrefs flags
	/// so the next gesture's checks can pass, and hides the sound and screen effect objects.
	/// </summary>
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
	
	void move_left()
	{
		SwipingRight = false;
		SwipingLeft = true;
		wait_for_touch_again = true;
		
	}
	/// <summary>
	/// Only sets flags for other scripts to read, and blocks further swipes until a hint re-arms
	/// them.
	/// </summary>
	void move_right()
	{
		SwipingRight = true;
		SwipingLeft = false;
		wait_for_touch_again = true;
		
	}
	
	void OnGUIs()
	{
		GUI.Label( new Rect(Screen.width * 0.25f, Screen.height * 0.3f, 200, 40),  "Status :" + Status);
		GUI.Label( new Rect(Screen.width * 0.25f, Screen.height * 0.4f, 200, 40),  "wAITfORtOUCH :" + wait_for_touch_again);
	}
}
