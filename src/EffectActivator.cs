/*
 * Blinks the Effect object in an endless loop. It is hidden at start and shown after
 * StartDealyTime, then toggles every RepetitionTime seconds, so it spends equal time on and off.
 */
using UnityEngine;

public class EffectActivator : MonoBehaviour {

	public GameObject Effect;

	public float RepetitionTime = 2.5f;

	public float StartDealyTime = 0.5f;

	// Use this for initialization
	void Start () 
	{
	
		Effect.SetActive (false);

		this.Invoke ("OnEffect" , StartDealyTime);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnEffect() 
	{
		Effect.SetActive (true);
		
		this.Invoke ("OffEffect" , RepetitionTime);
	}

	void OffEffect ()
	{
		Effect.SetActive (false);
		
		this.Invoke ("OnEffect" , RepetitionTime);
	}
}
