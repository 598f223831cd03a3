using UnityEngine;

/// <summary>
/// Mirrors the slow-motion and motion-blur PlayerPrefs flags onto the effect objects every frame.
/// </summary>
public class ImageEffectsHandler : MonoBehaviour {

	public GameObject SlowEffect , BlurrEffect ;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Any value other than 1 turns the effect off.
		if (PlayerPrefs.GetInt("SLOW_EFFECT" , 0) == 1)
		{
			SlowEffect.SetActive (true);
		}
		else
		{
			SlowEffect.SetActive (false);
		}


		if (PlayerPrefs.GetInt("MOTION_BLUR" , 0) == 1)
		{
			BlurrEffect.SetActive (true);
		}
		else
		{
			BlurrEffect.SetActive (false);
		}
	}
}
