using UnityEngine;

/// <summary>
/// Shows a pause label while the app is paused.
/// </summary>
public class CheckGameState : MonoBehaviour 
{
    public bool paused;

    public GameObject Canvass;

	// Use this for initialization
	void Start() 
	{
	}

    // Update is called once per frame
    void Update()
    {
    }

    void OnGUI()
    {
        if (paused)
        {
            //You can change the texts to what you want to display when the game is paused
            GUI.Label(new Rect(100, 100, 50, 30), "Game paused");
        }
    }

    void OnApplicationPause(bool pauseStatus)
    {
        // Canvass is hidden on both pause and resume, since pauseStatus is not checked.
        paused = pauseStatus;
        Canvass.SetActive(false);
    }
}
