using UnityEngine;

using UnityEngine.UI;							// To Use With Text 

public class ShowCurrentCashCS : MonoBehaviour {
	
	public UnityEngine.UI.Text CashText;
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// Rewritten every frame, so external PlayerPrefs changes show at once.
		CashText.text = string.Empty + PlayerPrefs.GetInt ("CURRENT_CASH", 0);
	}
}
