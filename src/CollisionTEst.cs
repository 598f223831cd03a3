using UnityEngine;

/// <summary>
/// Logs collisions with the name of each contact's own collider.
/// </summary>
public class CollisionTEst : MonoBehaviour {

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

		print ("ParentCube Collided With : " + obj.collider.gameObject.name );

		// With compound colliders, thisCollider shows which child was hit.
		foreach (ContactPoint contact in obj.contacts)
		{
			Debug.Log (contact.thisCollider.name);
		}

	}
}
