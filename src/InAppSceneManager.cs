/*
 * Runs a scene that first sets normal time scale and shows a banner, and hides Continue when
 * From_Menu is 1. Back, from the Escape key or onBackPresed, goes to DummyMenu and clears
 * From_Menu when it is 1, and otherwise goes to Shop. Scenes load asynchronously while LoadingText
 * shows the progress.
 */
using UnityEngine;
using UnityEngine.UI;

public class InAppSceneManager : MonoBehaviour
{
	private AsyncOperation loading_obj;
	public Text LoadingText ;
	public GameObject LoadingObjects ;

	public GameObject ContinueButton ;

	// Use this for initialization
	void Start ()
	{
		Time.timeScale = 1.0f;

		ADManager.ShowBanner(2);

		if(PlayerPrefs.GetInt("From_Menu",0) == 1)
		{
			ContinueButton.SetActive(false);
		}

	}

	// Update is called once per frame
	void Update ()
	{

		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (PlayerPrefs.GetInt("From_Menu",0) == 1)
				{
			PlayerPrefs.SetInt("From_Menu" , 0);
					LoadMenuScene();	
				}

			else if (PlayerPrefs.GetInt ("From_Menu" , 0) == 0)
				{
					LoadShopScene ();
				}
		}

		if (loading_obj != null)
		{
			if (loading_obj.isDone == false)
			{
				// Progress runs from 0 to 1, is scaled and then truncated, so 0.456 shows 45%.
				LoadingText.text = string.Empty + (int)(loading_obj.progress * 100) + "%";
			}
			else
			{
				// Clearing the handle stops the text updates until the next load starts.
				loading_obj = null;
			}
		}	
	}

	public void LoadLevelAsyn(string name)
	{
		loading_obj = Application.LoadLevelAsync (name);
		LoadingObjects.active = true ;
	}
	
	public void LoadShopScene ()
	{
		LoadLevelAsyn ("Shop");
	}

	public void onBackPresed()
	{
		if (PlayerPrefs.GetInt("From_Menu",0) == 1)
		{
			PlayerPrefs.SetInt("From_Menu" , 0);
			LoadMenuScene();	
		}
		
		else if (PlayerPrefs.GetInt ("From_Menu" , 0) == 0)
		{
			LoadShopScene ();
		}


	}


	public void LoadLevelSelectionScene()
	{
		LoadLevelAsyn("LevelSelectionScene");
	}


	public void LoadMenuScene ()
	{
		LoadLevelAsyn ("DummyMenu");
	}
}
