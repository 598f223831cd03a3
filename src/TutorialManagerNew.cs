/*
 * Runs the tutorial scene's screens: Escape toggles between play and pause, the show methods
 * switch which object group is active and set Time.timeScale and the IS_PAUSED preference, and
 * level loads run asynchronously with a percentage shown until done.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialManagerNew : MonoBehaviour {

	public SwipeCS_Tutorial SCST;
	public GameObject PlayScreenObjects,PauseScreenObjects,TutorialCompleteObjects;
	public bool Play_Screen;
	public bool Pause_Screen;
	public bool Tutorial_Complete_Screen;
	private AsyncOperation loading_obj;
	public Text LoadingText;
	public GameObject LoadingObjects;


	void Start () {

		ShowPlayScreenObjects();

		// The banner is hidden unless CAN_SHOW_ADS holds a non-zero value.
		if (PlayerPrefs.GetInt ("CAN_SHOW_ADS", 0) == 0)
		{
			ADManager.HideBanner();
		}
	}

	void Update () {

		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(Play_Screen)
			{
				ShowPauseScreenObjects();
			}
			else if(Pause_Screen)
			{
				ShowPlayScreenObjects();
			}
		}
		if(loading_obj !=null)
		{
			if(!loading_obj.isDone)
			{
				// E.g. progress 0.456 shows "45%", since the cast truncates.
				LoadingText.text = ""+ (int)(loading_obj.progress*100) + "%";
			}
			else 
			{
				// Clearing the handle stops the progress updates once loading finishes.
				loading_obj = null;
			}
			
		}
	}

	public void ShowPlayScreenObjects()
	{
		// Order matters: MOTION_BLUR wins over SLOW_EFFECT, and help steps 1 to 3 freeze time only
		// when neither setting is on.
		if (PlayerPrefs.GetInt("MOTION_BLUR",0) == 1) 
		{
			Time.timeScale = 1;
		}
		else if (PlayerPrefs.GetInt("SLOW_EFFECT", 0) == 1)
		{
			Time.timeScale = 0.5f;
		}
		else if(SCST.HelpNumber == 1 || SCST.HelpNumber ==2 || SCST.HelpNumber ==3)
		{
			Time.timeScale = 0;
		}
		else
		{
			Time.timeScale = 1;
		}
		PlayerPrefs.SetInt("IS_PAUSED",0);
		Play_Screen = true;
		Pause_Screen =false;
		Tutorial_Complete_Screen = false;
		PlayScreenObjects.SetActive(true);
		PauseScreenObjects.SetActive(false);
		TutorialCompleteObjects.SetActive(false);
	}
	public void ShowPauseScreenObjects()
	{
		Time.timeScale = 0;
		PlayerPrefs.SetInt("IS_PAUSED",1);
		Play_Screen = false;
		Pause_Screen =true;
		Tutorial_Complete_Screen = false;
		PlayScreenObjects.SetActive(false);
		PauseScreenObjects.SetActive(true);
		TutorialCompleteObjects.SetActive(false);
	}

	public void time0()
	{
		Time.timeScale =0;
	}

	public void ShowTutorialCompleteObjects()
	{
		Time.timeScale = 1;
		// A zero-delay Invoke runs time0 on a later frame, so at least one frame runs at full
		// speed before time freezes.
		Invoke("time0",0f);
		PlayerPrefs.SetInt("IS_PAUSED",1);
		Play_Screen = false;
		Pause_Screen =false;
		Tutorial_Complete_Screen = true;
		PlayScreenObjects.SetActive(false);
		PauseScreenObjects.SetActive(false);
		TutorialCompleteObjects.SetActive(true);
	}


	public void LoadLevelAsyn(string name)
	{
		
		loading_obj = Application.LoadLevelAsync(name);
		LoadingObjects.active = true;
	}

	public void LoadLevelSelectionScene()
	{
		LoadLevelAsyn("LevelSelection");
	}
	public void LoadTutorialLevel()
	{
		LoadLevelAsyn("Level_Tutorial");
	}
	public void LoadLevel1()
	{
		LoadLevelAsyn("Level1");
	}
}
