/*
 * On an ad click, restarts both rod objects by switching them off and on again, for at most five
 * clicks in total.
 */
using UnityEngine;

public class EnableOnTimeScale1 : MonoBehaviour 
{
    /// <summary>
    /// Because the field is static, all instances share one count. Starting at 1, clicks 1 through
    /// 5 pass, and after that the count stays at 6.
    /// </summary>
    public static int ClickNumber = 1;

	public GameObject Rod1;
	public GameObject Rod2;

	// Use this for initialization
	void Start () 
	{
	
	}

	void DisableRods()
	{
		Rod1.SetActive (false);
		Rod2.SetActive (false);
	}	

	// Update is called once per frame
	void Update () 
	{	
	}

    public void OnAdClicked()
    {
        if (ClickNumber <= 5)
        {
            ClickNumber++;
            Rod1.SetActive(false);
            Rod2.SetActive(false);

            Rod1.SetActive(true);
            Rod2.SetActive(true);
        }
    }

}
