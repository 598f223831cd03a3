/*
 * Drives a particle emitter from a mover's speed once a second: emission stays at zero below the
 * root car's MaxSpeed and grows with the excess above it.
 */
using UnityEngine;

public class ParticleEmissionController : MonoBehaviour {

	public hoMove ParentMover;
	public float MaxSpeed;
	public float MaxEmission = 20;
	
	// Use this for initialization
	void Start () 
	{
		// Overwrites any inspector value with the MaxSpeed of the root object's car component.
		MaxSpeed = gameObject.transform.root.gameObject.GetComponent<PlayerCarAI_CS>().MaxSpeed;
		emissionController();
	}
	
	void emissionController()
	{
		Invoke("emissionController",1);
		if(ParentMover.speed >=MaxSpeed)
		{
			// E.g. speed 70 and MaxSpeed 60 give maxEmission 10 and minEmission 8.
			MaxEmission = ParentMover.speed - MaxSpeed;
			gameObject.GetComponent<ParticleEmitter>().minEmission =MaxEmission/1.25f;
			gameObject.GetComponent<ParticleEmitter>().maxEmission =MaxEmission;
		}
		
		else if(ParentMover.speed < MaxSpeed)
		{
			MaxEmission = 0;
			gameObject.GetComponent<ParticleEmitter>().minEmission =0;
			gameObject.GetComponent<ParticleEmitter>().maxEmission =0;
		}
	}
}
