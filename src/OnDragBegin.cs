/*
 * Counts drag starts on this UI object, logs each one, and shows the running total on screen.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class OnDragBegin : MonoBehaviour, IBeginDragHandler
{
	public int temp;
	void Start () {
	}

	void Update () {
	}

	public void OnBeginDrag(PointerEventData data) {
		Debug.Log("They started dragging " + name);
		temp += 1;
	}

	void OnGUI(){
		GUI.Label (new Rect(Screen.width * 0.25f, Screen.height * 0.4f, 200f, 40f), "Temp :" + temp);
	}
}
