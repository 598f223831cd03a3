/*
 * Keeps a menu rider near a reference bike on a 100-point looped path. When the rider's path index
 * gets 10 or more points ahead, it hides its body, stops following and sets its index to 5 points
 * behind. After 4 seconds it snaps to Mover and reappears.
 */
using UnityEngine;

public class MenuOppAI : MonoBehaviour 
{

	public Transform Mover;
	public iMove MYIMOVE ;
	public hoMove CenterBike ;

	public int StartingPoint = 0;

	public GameObject MyInnerBody ; 

	// Use this for initialization
	void Start () 
	{
		MYIMOVE.currentPoint = StartingPoint ; 
	}

	/// <summary>
	/// Moving to the mover first makes following resume from the path position rather than from
	/// where the body was hidden.
	/// </summary>
	public void EnableInnerBody ()
	{
		gameObject.transform.position = Mover.position;
		this.gameObject.GetComponent<ObjectFollowCS> ().enabled = true;
		MyInnerBody.SetActive (true);
	}


	
	// Update is called once per frame
	void Update ()
	{

		// The reference is taken one point ahead. For example, reference 3 gives 4, and a rider
		// anywhere from 14 to 90 is sent to 99, which is 5 behind across the wrap.
		if (CenterBike.currentPoint + 1 >= 1 && CenterBike.currentPoint + 1 <= 5 )
	     	{

			// Points 91 to 100 are the rider wrapped behind, not ahead.
			if (MYIMOVE.currentPoint >= CenterBike.currentPoint + 1 + 10 && MYIMOVE.currentPoint <= 90)
			{

				MyInnerBody.SetActive (false);

				MYIMOVE.currentPoint = (CenterBike.currentPoint + 1 + 95);

				this.gameObject.GetComponent<ObjectFollowCS>().enabled = false;

				this.Invoke ("EnableInnerBody" , 4);
		  }
	     }

		else if (CenterBike.currentPoint + 1 >= 6  && CenterBike.currentPoint + 1 <= 90)
		  {
			
			if (MYIMOVE.currentPoint >= CenterBike.currentPoint + 1 + 10)
			{
				MyInnerBody.SetActive (false);

				MYIMOVE.currentPoint = (CenterBike.currentPoint + 1 - 5);

				this.gameObject.GetComponent<ObjectFollowCS>().enabled = false;
				
				this.Invoke ("EnableInnerBody" , 4);
			}
		}
		
		else if (CenterBike.currentPoint + 1 >= 91  && CenterBike.currentPoint + 1 <= 100)
		{
			
			// A rider at points 1–10 has wrapped past 100, so adding 100 puts it on the
			// reference's scale. For example, reference 95 gives 96, and a rider at 6 gives 106 ≥
			// 106, so it is sent to 91.
			if (MYIMOVE.currentPoint >= 1 && MYIMOVE.currentPoint <= 10 && MYIMOVE.currentPoint + 100 >= CenterBike.currentPoint + 1 + 10)
			{
				MyInnerBody.SetActive (false);

				MYIMOVE.currentPoint = (CenterBike.currentPoint + 1 - 5);

				this.gameObject.GetComponent<ObjectFollowCS>().enabled = false;
				
				this.Invoke ("EnableInnerBody" , 4);
			}
		}	
		
	}
}
