/*
 * Each time it is enabled, flings the scroll panel at 3000 units, first left and then alternating
 * left and right.
 */
using UnityEngine;
using UnityEngine.UI;
public class InappGamePlayScene : MonoBehaviour {

	public ScrollRect PanelRect;

	public int temp = 1;


	// Use this for initialization
	void OnEnable ()
	{

		if(temp == 1)
		{
			PanelRect.velocity = new Vector2 (-3000 , 0);
			temp = 2;
		}
		else if(temp == 2)
		{
			PanelRect.velocity = new Vector2 (3000 , 0);
			temp = 1;
		}

	}
}
