using UnityEngine;
using System.Collections;

public class loading_animation : MonoBehaviour
{
	public GameObject[] loading_imgs;
	private int i;
	
	public float delay_time = 0.01f;
	
	void Start ()
	{
		StartCoroutine("start_animating");
	}
	
	void OnDisable () {
		StopAllCoroutines();
	}
	
	IEnumerator start_animating ()
	{
		foreach (GameObject img in loading_imgs)
		{
			// i selects which image shows. Each pass switches through every image, one per
			// delay_time, and then moves i on.
			if (i < loading_imgs.Length && img != null)
			{
				if (img == loading_imgs[i])
				{
					img.SetActive(true);
				}
				else
				{
					img.SetActive(false);
				}
			}
			yield return new WaitForSeconds(delay_time);
		}
		i++;
		// i wraps after the last image, so each pass shows the next one in turn.
		if (i >= loading_imgs.Length)
		{
			i = 0;
		}
		// The coroutine restarts itself instead of looping, which keeps it running until OnDisable
		// stops it.
		StartCoroutine("start_animating");
	}
}
