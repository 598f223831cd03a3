using UnityEngine;

/// <summary>
/// Logs collisions received on the child object.
/// </summary>
public class CollisionTEst2 : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}


	void OnCollisionEnter(Collision obj)
	{
		
		print ("ChildCube Collided With : " + obj.collider.gameObject.name );

	}
}
