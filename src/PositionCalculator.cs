/*
 * Ranks the player against two opponents in a three-racer race, first by lap count and then, on
 * equal laps, by waypoint index, and shows the place as text.
 */
using UnityEngine;

public class PositionCalculator : MonoBehaviour {

	public hoMove PlayerMover;
	public iMove Opp1Mover,Opp2Mover;
	public GameObject PositionText;
	public byte MyCurrentPosition;
	public LapCountManagerCS PlayerLapManager;
	public Opponent_AI_New Opp1AI,Opp2AI;

	// Use this for initialization
	void Start () {
		PositionText.SetActive(true);
	}
	
	void Update () 
	{
		// The text is written before the ranking below runs, so it shows the previous frame's
		// place; the nine branches then cover every combination of less, equal and greater for the
		// two lap comparisons.
		PositionText.GetComponent<UnityEngine.UI.Text>().text = "Position "+ MyCurrentPosition +"/3";


		// 1st Condition
		if(PlayerLapManager.CurrentLap > Opp1AI.MyLap && PlayerLapManager.CurrentLap > Opp2AI.MyLap)
		{
			MyCurrentPosition = 1;
		}

		// 2nd Condition

		else if(PlayerLapManager.CurrentLap > Opp1AI.MyLap && PlayerLapManager.CurrentLap < Opp2AI.MyLap)
		{
			MyCurrentPosition = 2;
		}
		
		// 3nd Condition
		
		else if(PlayerLapManager.CurrentLap < Opp1AI.MyLap && PlayerLapManager.CurrentLap > Opp2AI.MyLap)
		{
			MyCurrentPosition = 2;
		}


		// 4th Condition

		else if(PlayerLapManager.CurrentLap> Opp1AI.MyLap  && PlayerLapManager.CurrentLap == Opp2AI.MyLap)
		{
			// Player ahead of Opp1 on laps and level with Opp2: the waypoint index decides, and an
			// equal index counts as behind.
			if(PlayerMover.currentPoint > Opp2Mover.currentPoint){MyCurrentPosition=1;}
			else {MyCurrentPosition = 2;}
		}

		// 5th Condtion
	
		else if( PlayerLapManager.CurrentLap< Opp1AI.MyLap && PlayerLapManager.CurrentLap == Opp2AI.MyLap)
		{
			// Here Opp1 is a lap ahead, so the best possible place is 2.
			if(PlayerMover.currentPoint > Opp2Mover.currentPoint){MyCurrentPosition=2;}
			else{MyCurrentPosition=3;}
		}

		// 6th Condition

		else if(PlayerLapManager.CurrentLap == Opp1AI.MyLap && PlayerLapManager.CurrentLap > Opp2AI.MyLap)
		{
			if(PlayerMover.currentPoint > Opp1Mover.currentPoint){MyCurrentPosition=1;}
			else{MyCurrentPosition = 2;}
		}

		// 7th Condition

		else if(PlayerLapManager.CurrentLap == Opp1AI.MyLap && PlayerLapManager.CurrentLap < Opp2AI.MyLap)
		{
			if(PlayerMover.currentPoint > Opp1Mover.currentPoint){MyCurrentPosition=2;}
			else{MyCurrentPosition=3;}
		}
		// 8th Condition

		else if(PlayerLapManager.CurrentLap == Opp1AI.MyLap && PlayerLapManager.CurrentLap == Opp2AI.MyLap)
		{
			// Example: player at point 12, Opp1 at 10 and Opp2 at 12 gives place 2, because a tie
			// with Opp2 is not counted as ahead.
			if(PlayerMover.currentPoint > Opp1Mover.currentPoint  && PlayerMover.currentPoint > Opp2Mover.currentPoint){MyCurrentPosition =1;}
			else if(PlayerMover.currentPoint > Opp1Mover.currentPoint  && PlayerMover.currentPoint <= Opp2Mover.currentPoint){MyCurrentPosition =2;}
			else if(PlayerMover.currentPoint <= Opp1Mover.currentPoint  && PlayerMover.currentPoint > Opp2Mover.currentPoint){MyCurrentPosition =2;}
			else if(PlayerMover.currentPoint <= Opp1Mover.currentPoint  && PlayerMover.currentPoint <= Opp2Mover.currentPoint){MyCurrentPosition =3;}
		}

		// 9th Condition

		else if(PlayerLapManager.CurrentLap < Opp1AI.MyLap && PlayerLapManager.CurrentLap < Opp2AI.MyLap)
		{
			MyCurrentPosition = 3;
		}
	}
}
