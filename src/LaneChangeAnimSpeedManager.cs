/*
 * Each frame, sets the lane-changing speed on this object's LaneChangerCS from the current lap.
 * The speed is 2.4 on lap 2 and rises 0.1 per lap to 3.0 on lap 8. On any other lap it is left
 * unchanged, so lap 1 keeps the component's own value and laps after 8 keep whatever was last set.
 */
using UnityEngine;

public class LaneChangeAnimSpeedManager : MonoBehaviour
{

	public LapCountManagerCS LCM;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if (LCM.CurrentLap == 2)
		{
			gameObject.GetComponent<LaneChangerCS>().LaneChangingSpeed = 2.4f;
		}

		else if (LCM.CurrentLap == 3)
		{
			gameObject.GetComponent<LaneChangerCS>().LaneChangingSpeed = 2.5f;
		}

		else if (LCM.CurrentLap == 4)
		{
			gameObject.GetComponent<LaneChangerCS>().LaneChangingSpeed = 2.6f;
		}

		else if (LCM.CurrentLap == 5)
		{
			gameObject.GetComponent<LaneChangerCS>().LaneChangingSpeed = 2.7f;
		}

		else if (LCM.CurrentLap == 6)
		{
			gameObject.GetComponent<LaneChangerCS>().LaneChangingSpeed = 2.8f;
		}

		else if (LCM.CurrentLap == 7)
		{
			gameObject.GetComponent<LaneChangerCS>().LaneChangingSpeed = 2.9f;
		}

		else if (LCM.CurrentLap == 8)
		{
			gameObject.GetComponent<LaneChangerCS>().LaneChangingSpeed = 3.0f;
		}

	}
}
