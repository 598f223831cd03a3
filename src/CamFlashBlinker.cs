/*
 * Flickers this object's sprite renderer in an endless loop. The sprite turns on 0.1 s after start
 * and stays lit for 0.1 s, then stays dark for a random gap before OnRender lights it again. Each
 * method schedules the other.
 */
using UnityEngine;

public class CamFlashBlinker : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		this.Invoke ("OnRender" , 0.1f);
	}
	
	void OffRender ()
	{
		gameObject.GetComponent<SpriteRenderer> ().enabled = false;

		// The integer Random.Range excludes its upper bound, so this picks 1–10 evenly. Case n
		// waits 0.25 + 0.25·n seconds: 1 gives 0.5 s and 10 gives 2.75 s.
		switch (Random.Range(1 , 11))
		{
			case 1 :
			this.Invoke ("OnRender" , 0.5f);
			break;

			case 2 :
			this.Invoke ("OnRender" , 0.75f);
			break;

			case 3 :
			this.Invoke ("OnRender" , 1.0f);
			break;

			case 4 :
			this.Invoke ("OnRender" , 1.25f);
			break;

			case 5 :
			this.Invoke ("OnRender" , 1.50f);
			break;

			case 6 :
			this.Invoke ("OnRender" , 1.75f);
			break;

			case 7 :
			this.Invoke ("OnRender" , 2.0f);
			break;

			case 8 :
			this.Invoke ("OnRender" , 2.25f);
			break;

			case 9 :
			this.Invoke ("OnRender" , 2.5f);
			break;

			case 10 :
			this.Invoke ("OnRender" , 2.75f);
			break;

		}

	}

	void OnRender ()
	{
		gameObject.GetComponent<SpriteRenderer> ().enabled = true;
		// Every case waits the same 0.1 s, so the lit time is fixed whatever value is drawn.
		switch (Random.Range(1 , 11))
		{
			case 1 :
				this.Invoke ("OffRender" , 0.1f);
			break;
			
			case 2 :
				this.Invoke ("OffRender" , 0.1f);
			break;
			
			case 3 :
				this.Invoke ("OffRender" , 0.1f);
			break;
			
			case 4 :
				this.Invoke ("OffRender" , 0.1f);
			break;
			
			case 5 :
				this.Invoke ("OffRender" , 0.1f);
			break;
			
			case 6 :
				this.Invoke ("OffRender" , 0.1f);
			break;
			
			case 7 :
				this.Invoke ("OffRender" , 0.1f);
			break;
			
			case 8 :
				this.Invoke ("OffRender" , 0.1f);
			break;
			
			case 9 :
				this.Invoke ("OffRender" , 0.1f);
			break;
			
			case 10 :
				this.Invoke ("OffRender" , 0.1f);
			break;			
		}
	}
}
