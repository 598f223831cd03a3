/*
 * Knocks down a hurdle when the player hits it: AddForceToHurdleRods pushes the rods after a short
 * delay, retags the children so they no longer carry the hurdle tag, and after five seconds
 * replaces the whole hurdle.
 */
using UnityEngine;

public class RodForceApplier : MonoBehaviour {
	public bool  InstantiateCloneOnHit;
	public GameObject HurdlePrefab;
	public bool HitByPlayer;
	public bool ApplyForceOnChildOnHit=true;
	public bool ChangeTag=true;
	public bool is_Enable_Next=false;
	// Use this for initialization
	void Start () {
		
	}
	
	public void AddForceToHurdleRods()
	{
		HitByPlayer = true;
		if(ApplyForceOnChildOnHit){Invoke("AddForce",0.15f);}
		if(ChangeTag){change_tag();}
		if(InstantiateCloneOnHit){Invoke("CreateNewHurdle",5);}
	}
	
	void change_tag()
	{
		// Assumes at least six children; with fewer, GetChild throws.
		for(int i=0; i<6; ++i){
			gameObject.transform.GetChild(i).tag = "NotHurdle";
		}
	}
	public void AddForce()
	{
		// Forces fall off from child 0 to child 2 (25, 20, 15) along the hurdle's local down axis.
		gameObject.transform.GetChild(0).GetComponent<Rigidbody>().AddForce(-transform.up * 25);
		gameObject.transform.GetChild(1).GetComponent<Rigidbody>().AddForce(-transform.up * 20);
		gameObject.transform.GetChild(2).GetComponent<Rigidbody>().AddForce(-transform.up * 15);
	}
	
	public void CreateNewHurdle()
	{
		// Without a prefab only a message is printed and nothing is destroyed.
		if(HurdlePrefab)
		{
			if(is_Enable_Next ==false)
			{
			Instantiate(HurdlePrefab,transform.position,transform.rotation);
			}
			else
			{
				// With is_Enable_Next the referenced object is re-enabled instead of cloned.
				HurdlePrefab.SetActive(true);
			}
			destroy_obj();
			Invoke("destroy_this",0.2f);
		}
		else
		{
			print ("Please Assign Hurdle Prefab in Inspector!");
		}
	}

	void destroy_obj()
	{
		Destroy(gameObject.transform.GetChild(0).gameObject);
		Destroy(gameObject.transform.GetChild(1).gameObject);
		Destroy(gameObject.transform.GetChild(2).gameObject);
		Destroy(gameObject.transform.GetChild(3).gameObject);
		Destroy(gameObject.transform.GetChild(4).gameObject);
		Destroy(gameObject.transform.GetChild(5).gameObject);
	}

	void destroy_this()
	{
		Destroy(gameObject);
	}
}
