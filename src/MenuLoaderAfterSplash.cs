/*
 * Loads the scene named SceneName LoadingDelay seconds after start, using the synchronous loader.
 */
using UnityEngine;

public class MenuLoaderAfterSplash : MonoBehaviour
{

	public string SceneName = "Enter Scene Name Here!" ; 

	public float LoadingDelay = 1f;
	
	// Use this for initialization
	void Start ()
	{
		this.Invoke ("LoadScene" , LoadingDelay);	
	}
	
	void LoadScene ()
	{
		Application.LoadLevel (SceneName);
		}
}
