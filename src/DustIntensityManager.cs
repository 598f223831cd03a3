/*
 * Sets the attached particle system's start size to player speed over 50, held at 2 once speed
 * passes 100.
 */
using UnityEngine;

public class DustIntensityManager : MonoBehaviour
{
	public ParticleSystem PS;
	public hoMove PlayerHomove;
	
	void Start ()
	{
		PS = this.gameObject.GetComponent<ParticleSystem>();
	}
	
	void Update ()
	{
		if(PlayerHomove.speed > 100){
			PS.startSize = 2;
		}else {
			PS.startSize = (PlayerHomove.speed/50);
		}
	}
}
