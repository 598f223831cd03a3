using UnityEngine;

public class RotationHelper : MonoBehaviour {

	public float multiplier = 1.0f;
	// Update is called once per frame
	void Update () {
		// Turns about local X at multiplier × 10 degrees per second. A multiplier of 1.0 gives
		// 10°/s.
		transform.Rotate(Vector3.right * (multiplier * 10) * Time.deltaTime);
	}
}
