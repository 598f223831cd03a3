using UnityEngine;

/// <summary>
/// On the Store scene's object: hides the rewarded-video offer once its reward is given.
/// </summary>
public class StoreManager : MonoBehaviour {

	public GameObject[] RewardedVideoObjects;

	public void HideRewardedVideoObjects () {
		foreach (GameObject obj in RewardedVideoObjects) {
			obj.SetActive (false);
		}
	}
}
