/*
 * After the player car touches this object, a delayed check shows the jump text and adds one to
 * the saved HurdlesCrossed count unless the parent rod was hit.
 */
using UnityEngine;

public class ExcellentJumpManager : MonoBehaviour {

	public GameObject ExcellentText;

	// Use this for initialization
	void Start ()
	{
		ExcellentText = GameObject.FindGameObjectWithTag("JumpText");
	}
	
	void OnCollisionEnter(Collision obj){
		// Compares the root's name, so a collider on any child of PlayerCar also counts.
		if (obj.collider.gameObject.transform.root.name == "PlayerCar") {
			Invoke ("checkHurdlesStatus", 1.25f);
		}
		
	}

	void checkHurdlesStatus()
	{
		if (this.transform.parent.GetComponent<RodForceApplier>().HitByPlayer == true)
		{

		} 
		else if (this.transform.parent.GetComponent<RodForceApplier>().HitByPlayer == false)
		{
			ExcellentText.transform.GetChild(0).gameObject.SetActive(true);
			PlayerPrefs.SetInt("HurdlesCrossed", PlayerPrefs.GetInt("HurdlesCrossed", 0) + 1);
		}
	}
}
