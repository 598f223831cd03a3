using UnityEngine;

/// <summary>
/// Silences the beep while paused or at time scale 0.
/// </summary>
public class LowHealthBeepManager : MonoBehaviour
{
	
	public AudioSource MyAudio;

	public float MinVolume = 0f;
	public float MaxVolume = 1f;

	// Use this for initialization
	void Start () 
	{	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Both checks matter: a zero time scale mutes it even when IS_PAUSED is 0.
		if (PlayerPrefs.GetInt("IS_PAUSED" , 0) == 0 && Time.timeScale != 0)
		{
			MyAudio.volume = MaxVolume ;
		}
		else
		{
			MyAudio.volume = MinVolume ;
		}
	}
}
