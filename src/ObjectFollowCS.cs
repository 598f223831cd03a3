/*
 * Makes this object trail Object_To_Follow by easing its rotation and position toward the target's
 * every frame.
 */
using UnityEngine;

public class ObjectFollowCS : MonoBehaviour {
	
	public GameObject Object_To_Follow;
	public float PositionDeltaTime=5f;
	public float RotationDeltaTime=5f;

	void Start () {
	}

	void Update () {
		 
		// Each Euler axis is blended with LerpAngle, so 350° to 10° passes through 0° rather than
		// sweeping back 340°. At 60 fps a factor of 5 closes about 8% of the gap each frame.
		transform.eulerAngles = new Vector3 (Mathf.LerpAngle (transform.eulerAngles.x, Object_To_Follow.transform.eulerAngles.x, RotationDeltaTime * Time.deltaTime),
		                                     Mathf.LerpAngle (transform.eulerAngles.y, Object_To_Follow.transform.eulerAngles.y, RotationDeltaTime * Time.deltaTime),
		                                     Mathf.LerpAngle (transform.eulerAngles.z, Object_To_Follow.transform.eulerAngles.z, RotationDeltaTime * Time.deltaTime));

		transform.position = new Vector3 (Mathf.Lerp (transform.position.x, Object_To_Follow.transform.position.x, PositionDeltaTime * Time.deltaTime),
		                                  Mathf.Lerp (transform.position.y, Object_To_Follow.transform.position.y, PositionDeltaTime * Time.deltaTime),
		                                  Mathf.Lerp (transform.position.z, Object_To_Follow.transform.position.z, PositionDeltaTime * Time.deltaTime));
	}
}
