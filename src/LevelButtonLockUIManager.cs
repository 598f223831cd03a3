/*
 * On each enable, shows LockObject when the PrefString key reads 0 and hides it when it reads 1.
 */
using UnityEngine;

public class LevelButtonLockUIManager : MonoBehaviour {

	public GameObject LockObject;
	public string PrefString = "Prefrences String" ;

	void OnEnable () {
	
		if(PlayerPrefs.GetInt(PrefString, 0) == 0)
		{
			LockObject.SetActive(true);
		}
		else if (PlayerPrefs.GetInt(PrefString, 0) == 1)
		{
			LockObject.SetActive (false);
		}
	}
}
