using UnityEngine;

/// <summary>
/// An opponent's lane (-1, 0 or 1, set by the scene) and its laps, counted at the lap line as
/// LapCountManagerCS counts the player's: once within 7 units, re-armed past 20 units.
/// </summary>
public class Opponent_AI_New : MonoBehaviour {

	public int MyLane;
	public int MyLap;
	public Transform LapLine;
	private bool Can_Ccheck = true;

	void Update () {
		if (Vector3.Distance (transform.position, LapLine.position) <= 7 && Can_Ccheck) {
			Can_Ccheck = false;
			MyLap++;
		} else if (Vector3.Distance (transform.position, LapLine.position) > 20) {
			Can_Ccheck = true;
		}
	}
}
