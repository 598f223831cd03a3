/*
 * Each frame, places this mesh under the opponent car Car1 at a fixed height of −3.85. The mesh is
 * hidden whenever both car renderers are inactive.
 */
using UnityEngine;

public class FreezeMyPosition : MonoBehaviour 
{

	public Opponent_AI_New OAI;

	public GameObject CarRend1 , CarRend2 , Car1 ;


	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{


		if (Car1.transform.GetComponent<OpponentCrashManager>().once == false)
		{
		// While the crash manager's once flag is false, lanes −1, 0 and 1 snap x to −14, 0 and 14.
		// Any other lane value leaves the position unchanged, and once the flag is set the mesh
		// follows Car1's x, z and yaw instead.
		if (OAI.MyLane == -1)
		{
                transform.localPosition = new Vector3(-14.0f, -3.85f , transform.localPosition.z );
		}
		else if (OAI.MyLane == 0)
		{
                transform.localPosition = new Vector3(0.0f, -3.85f , transform.localPosition.z );
		}
		else if (OAI.MyLane == 1)
		{
                transform.localPosition = new Vector3(14.0f, -3.85f, transform.localPosition.z);
		}
		}
		else
		{
			transform.localPosition = new Vector3(Car1.transform.localPosition.x, -3.85f , Car1.transform.localPosition.z);
			transform.localEulerAngles = new Vector3(0 , Car1.transform.localEulerAngles.y , 0);
		}


		if (!CarRend1.activeInHierarchy && !CarRend2.activeInHierarchy)
		{
			gameObject.GetComponent<MeshRenderer>().enabled = false ;
		}
		else
		{
			gameObject.GetComponent<MeshRenderer>().enabled = true ;
		}
	}
}
