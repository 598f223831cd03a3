/*
 * Jitters this object's local rotation while the shake timer runs down, flagging the player car as
 * horse-collided meanwhile, which caps its speed at 15.
 */
using UnityEngine;

public class ShakerCS : MonoBehaviour {

	public Camera camera;
	public Vector3 LocalPosition;
	
	public float shake = 1;
	public float shakeAmount = 0.7f;
	public float decreaseFactor = 1;

	// PC AI
	public PlayerCarAI_CS PCAI;

	void Start()
	{
	}

	void Update()
	{
		// SET SHAKE TO 0 WHEN GAME IS PAUSED
		if (PlayerPrefs.GetInt ("IS_PAUSED") == 1) {
			shake = 0;
		}

		
		if (shake > 0)
		{
			transform.localEulerAngles += new Vector3(Random.Range(-0.5f, 0.5f),Random.Range(-0.5f, 0.5f),Random.Range(-0.5f, 0.5f)) * shakeAmount;
			
			// With decreaseFactor 1, a shake of 1 runs out after about one second of frames.
			shake -= Time.deltaTime * decreaseFactor;

			PCAI.HorseCollided = true;
		} else
		{
			PCAI.HorseCollided = false;
		}
	}

}
