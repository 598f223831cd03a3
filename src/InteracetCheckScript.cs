using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Makes button2 non-interactable at start.
/// </summary>
public class InteracetCheckScript : MonoBehaviour
{
	

	public GameObject buttonObj;

	public Button button2;
	// Use this for initialization
	void Start ()
	{
		button2.interactable = false;
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
