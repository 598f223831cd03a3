using UnityEngine;

/// <summary>
/// Replays animName every EffectOuccrenceTime seconds, starting after that delay.
/// </summary>
public class ButonEffectPlayer : MonoBehaviour 
{

	public string animName = "Enter Animation Name" ; 

	public float EffectOuccrenceTime = 2.5f;

	// Use this for initialization
	void Start () 
	{
		this.Invoke ("PlayAnim" , EffectOuccrenceTime);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void PlayAnim ()
	{
		// The 5 ms fade is close to an instant switch.
		this.gameObject.GetComponent<Animation>().CrossFade(animName , 5.0f/1000.0f);
		this.Invoke ("PlayAnim" , EffectOuccrenceTime);
	}
}
