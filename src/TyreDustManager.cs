using UnityEngine;

public class TyreDustManager : MonoBehaviour
{

	public	hoMove		PlayerHomove;

	private	float TyreDustZPos;

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{

		// Dust velocity follows speed linearly: speed 10 gives a z of 2, and below about 7.14 the
		// z turns negative.
		TyreDustZPos    = 0.7f * PlayerHomove.speed - 5;

		this.gameObject.GetComponent<ParticleEmitter>().localVelocity = new Vector3(this.gameObject.GetComponent<ParticleEmitter>().localVelocity.x, this.gameObject.GetComponent<ParticleEmitter>().localVelocity.y, TyreDustZPos);
	}
}
