/*
 * Logs the root object's name for anything colliding with this object.
 */
using UnityEngine;

public class CheckCollision : MonoBehaviour
{

	void Start()
	{
	
	}

	void OnCollisionEnter(Collision obj)
	{
		print("Cube Collided with : " + obj.collider.gameObject.transform.root.name);
	}
}
