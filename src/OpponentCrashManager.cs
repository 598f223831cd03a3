using UnityEngine;

/// <summary>
/// On the opponent's body: once is true from the first time it runs into a hurdle.
/// </summary>
public class OpponentCrashManager : MonoBehaviour {

	public bool once;

	void OnCollisionEnter (Collision obj) {
		if (obj.collider.gameObject.tag == "Hurdle") {
			once = true;
		}
	}
}
