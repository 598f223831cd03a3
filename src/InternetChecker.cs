/*
 * Survives scene loads and shows network reachability and system language on screen, logging the
 * language on every GUI pass.
 */
using UnityEngine;

public class InternetChecker : MonoBehaviour {

	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}
	void OnGUI ()
	
	{
		
		GUILayout.Label ("Current Status: " + Application.internetReachability);
		
		GUILayout.Label ("System language is " + Application.systemLanguage);
		print ("System language is " + Application.systemLanguage);
	}
}
