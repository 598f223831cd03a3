/*
 * Start and Update are both empty, so this component adds no behaviour.
 */
using UnityEngine;

public class PlayRunAnimation : MonoBehaviour {

	void Start () {
	}
	
	void Update () 
	{
	}

}
