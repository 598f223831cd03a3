/*
 * At start, flings the scroll panel left at a velocity of 3000.
 */
using UnityEngine;
using UnityEngine.UI;
public class InappSceneFirstTimeAnim : MonoBehaviour {


	public ScrollRect PanelRect;
	
	// Use this for initialization
	void Start ()
	{
		PanelRect.velocity = new Vector2 (-3000 , 0);
	}
	
}
