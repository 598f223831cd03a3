/*
 * Holds the same swipe flags and state fields as the other swipe controllers, but its Update is
 * empty, so this class reads no touch or key input. OnGUI draws the Status text every frame.
 */
using UnityEngine;

public class SwipeController : MonoBehaviour
{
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

	private string Status = "No Value";

	// Use this for initialization
	void Start ()
	{
		move = false;			
		move_pos = 0;
		wait_for_touch_again = false;
	}
	
	void Update ()
	{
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
	void OnGUI()
	{
		// Status shows "No Value", since no code in this class assigns it.
		GUI.Label( new Rect(Screen.width * 0.25f, Screen.height * 0.3f, 200, 40),  "Status :" + Status);
	}
}
