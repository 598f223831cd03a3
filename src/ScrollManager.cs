using UnityEngine;

using UnityEngine.UI;							// To Use With Text 

public class ScrollManager : MonoBehaviour {
	
	// LEVEL SCROLLBAR
	public UnityEngine.UI.Scrollbar SB;
	
		void Start() {
		
			}







	void Update() {

 
		// ---- LVL 1 ----
		if (SB.value > 0f && SB.value <= 0.125f) {
			// SCROLL TO THE LEVEL 1
			SB.value = Mathf.Lerp(SB.value, 0, Time.deltaTime * 5);
			}
		// ---- LVL 2 ----
		else if (SB.value > 0.125f && SB.value <= 0.3600f) {
			// SCROLL TO THE LEVEL 2
			SB.value = Mathf.Lerp(SB.value, 0.25f, Time.deltaTime * 5);
		}
		// ---- LVL 3 ----
		else if (SB.value > 0.3600f && SB.value <= 0.62f) {
			// SCROLL TO THE LEVEL 3
			SB.value = Mathf.Lerp(SB.value, 0.5f, Time.deltaTime * 5);
		}
		// ---- LVL 4 ----
		else if (SB.value > 0.62f && SB.value <= 0.865f) {
			// SCROLL TO THE LEVEL 4
			SB.value = Mathf.Lerp(SB.value, 0.75f, Time.deltaTime * 5);
		}
		// ---- LVL 5 ----
		else if (SB.value > 0.865f && SB.value <= 1f) {
			// SCROLL TO THE LEVEL 5
			SB.value = Mathf.Lerp(SB.value, 1f, Time.deltaTime * 5);
		}
    }
}
