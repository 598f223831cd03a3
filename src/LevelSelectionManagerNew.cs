/*
 * Drives the mission-selection screen, a horizontal strip of up to six mission panels.
 * MissionAtDisplay is the shared state: Awake may set it from a pending level name, the navigation
 * buttons step it, and Update slides the strip toward that mission's x offset. The same value
 * chooses which objective panel the next button opens and which scene the play button loads. Every
 * scene change goes through LoadLevelAsyn, whose progress Update prints as a percentage, and which
 * may request an interstitial ad shortly afterwards. OnScroll resizes the cards as the scroll view
 * moves.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
public class LevelSelectionManagerNew : MonoBehaviour {

	public ScrollRect ScrollView;
	AsyncOperation loading_obj;
	public Text LoadingText;
	public GameObject LoadingObjects;
	public ScrollManager SM;
	private int touchState;
	Rect RectFire;
	public float MaxObjectSize=2f;
	public float MinObjectSize=1f;
	public int MissionAtDisplay=1;
	public Texture TempTex;
	public GameObject TempLoadingBackground;
	public GameObject TempLoadingText;

	public GameObject MissionObjects;
	public float MissionObjectsXpos;

	public AudioClip ButtonClickSound;
	public GameObject NextButton;
	bool is_start_loading;
	public GameObject Mission1ObjectiveImages,Mission2ObjectiveImages,Mission3ObjectiveImages,Mission4ObjectiveImages,Mission5ObjectiveImages,Mission6ObjectiveImages;
	public bool ShowingObjectives;

	/// <summary>
	/// Awake reads NextLevel_name before Start clears it, so a pending Level2 to Level4 opens the
	/// strip on that mission; any other value keeps the inspector default.
	/// </summary>
	void Awake(){
		Time.timeScale = 1;

		if (Game_Manager_CS.NextLevel_name == "Level2") {

			MissionAtDisplay = 2;
		
		}else if (Game_Manager_CS.NextLevel_name == "Level3") {
			
			MissionAtDisplay = 3;

		}else if (Game_Manager_CS.NextLevel_name == "Level4") {

			MissionAtDisplay = 4;

		}
	}

	void OnDisable () {
		PlayerPrefs.SetInt ("gameToMenu_admob", 0);
	}

	void disable_loadingObject(){

		LoadingObjects.SetActive (false);
	}

	/// <summary>
	/// Also clears ShowingObjectives, which the Escape handling in Update checks.
	/// </summary>
	public void disableAllObjectiveImages () {
		Mission1ObjectiveImages.SetActive (false);
		Mission2ObjectiveImages.SetActive (false);
		Mission3ObjectiveImages.SetActive (false);
		Mission4ObjectiveImages.SetActive (false);
		Mission5ObjectiveImages.SetActive (false);
		Mission6ObjectiveImages.SetActive (false);
		ShowingObjectives = false;
	}

	/// <summary>
	/// With a MissionAtDisplay outside 1 to 6, no panel is switched, yet ShowingObjectives is still
	/// set to true.
	/// </summary>
	public void onNextButtonClicked () {

		switch (MissionAtDisplay) {

		case 1:

			disableAllObjectiveImages ();
			Mission1ObjectiveImages.SetActive (true);

			break;

		case 2:

			disableAllObjectiveImages ();
			Mission2ObjectiveImages.SetActive (true);

			break;

		case 3:

			disableAllObjectiveImages ();
			Mission3ObjectiveImages.SetActive (true);

			break;

		case 4:

			disableAllObjectiveImages ();
			Mission4ObjectiveImages.SetActive (true);

			break;

		case 5:

			disableAllObjectiveImages ();
			Mission5ObjectiveImages.SetActive (true);

			break;
		
		case 6:

			disableAllObjectiveImages ();
			Mission6ObjectiveImages.SetActive (true);

			break;
		}

		ShowingObjectives = true;
	}
	
	public void onPlayButtonClicked () {

		// Values outside 1 to 6 load nothing.
		switch (MissionAtDisplay) {

		case 1:
				
				LoadLevel1 ();

			break;

		case 2:

				LoadLevel2 ();

			break;

		case 3:

				LoadLevel3 ();

			break;

		case 4:

				LoadLevel4 ();

			break;

		case 5:

				LoadLevel5 ();

			break;

		case 6:

				LoadLevel6 ();

			break;
		}
	}

	/// <summary>
	/// Moves one mission right. A stored IS_LEVELn_LOCKED of 0 hides NextButton, 1 shows it, and
	/// any other value leaves it as it was. Mission 6 has no case, so it stays put.
	/// </summary>
	public void onRightNavigation () {

		switch (MissionAtDisplay) {
		
		case 1:

			MissionAtDisplay = 2;

			if (PlayerPrefs.GetInt ("IS_LEVEL2_LOCKED", 0) == 0) {
				NextButton.SetActive (false);
			} else if (PlayerPrefs.GetInt ("IS_LEVEL2_LOCKED", 0) == 1) {
				NextButton.SetActive (true);
			}
		
			break;

		case 2:
			
			MissionAtDisplay = 3;

			if (PlayerPrefs.GetInt ("IS_LEVEL3_LOCKED", 0) == 0) {
				NextButton.SetActive (false);
			} else if (PlayerPrefs.GetInt ("IS_LEVEL3_LOCKED", 0) == 1) {
				NextButton.SetActive (true);
			}

			break;

		case 3:
			
			MissionAtDisplay = 4;

			if (PlayerPrefs.GetInt ("IS_LEVEL4_LOCKED", 0) == 0) {
				NextButton.SetActive (false);
			} else if (PlayerPrefs.GetInt ("IS_LEVEL4_LOCKED", 0) == 1) {
				NextButton.SetActive (true);
			}
		
			break;

		case 4:
			
			MissionAtDisplay = 5;

			if (PlayerPrefs.GetInt ("IS_LEVEL5_LOCKED", 0) == 0) {
				NextButton.SetActive (false);
			} else if (PlayerPrefs.GetInt ("IS_LEVEL5_LOCKED", 0) == 1) {
				NextButton.SetActive (true);
			}
		
			break;

		case 5:
			
			MissionAtDisplay = 6;

			if (PlayerPrefs.GetInt ("IS_LEVEL6_LOCKED", 0) == 0) {
				NextButton.SetActive (false);
			} else if (PlayerPrefs.GetInt ("IS_LEVEL6_LOCKED", 0) == 1) {
				NextButton.SetActive (true);
			}
		
			break;

		}
	}

	public void onLeftNavigation () {

		// Mirror of onRightNavigation. Mission 1 reads no lock key, so NextButton is always shown
		// for it, and mission 1 has no case, so it cannot move further left.
		switch (MissionAtDisplay) {
		
		case 2:

			MissionAtDisplay = 1;

			NextButton.SetActive (true);
		
			break;

		case 3:

			MissionAtDisplay = 2;

			if (PlayerPrefs.GetInt ("IS_LEVEL2_LOCKED", 0) == 0) {
				NextButton.SetActive (false);
			} else if (PlayerPrefs.GetInt ("IS_LEVEL2_LOCKED", 0) == 1) {
				NextButton.SetActive (true);
			}

			
			break;

		case 4:

			MissionAtDisplay = 3;

			if (PlayerPrefs.GetInt ("IS_LEVEL3_LOCKED", 0) == 0) {
				NextButton.SetActive (false);
			} else if (PlayerPrefs.GetInt ("IS_LEVEL3_LOCKED", 0) == 1) {
				NextButton.SetActive (true);
			}
		
			break;

		case 5:

			MissionAtDisplay = 4;

			if (PlayerPrefs.GetInt ("IS_LEVEL4_LOCKED", 0) == 0) {
				NextButton.SetActive (false);
			} else if (PlayerPrefs.GetInt ("IS_LEVEL4_LOCKED", 0) == 1) {
				NextButton.SetActive (true);
			}
		
			break;

		case 6:

			MissionAtDisplay = 5;

			if (PlayerPrefs.GetInt ("IS_LEVEL5_LOCKED", 0) == 0) {
				NextButton.SetActive (false);
			} else if (PlayerPrefs.GetInt ("IS_LEVEL5_LOCKED", 0) == 1) {
				NextButton.SetActive (true);
			}
		
			break;

		}
	}

	public void PlayButtonClickSound () {
		if (PlayerPrefs.GetInt ("SOUND", 0) == 1)
			AudioSource.PlayClipAtPoint (ButtonClickSound, Camera.main.transform.position, 0.6f);
	}

	void Start(){
		// Cleared after Awake has already read it, so the value is used once.
		Game_Manager_CS.NextLevel_name = string.Empty;
		ADManager.ShowBanner(2);
		ScrollView.velocity = new Vector2 (2600f, 0f);
		// Covers the full width and the band from 10% to 90% of the screen height, in the
		// bottom-left-origin pixel space that touch positions use.
		RectFire = new Rect (0, Screen.height * 0.1f,  Screen.width * 1f, Screen.height * 0.8f);
	}

	void Update(){
		// Closes a fraction 5 * deltaTime of the remaining gap each frame, so the strip eases in
		// rather than moving at a constant speed. The target set by the switch below is only used
		// from the next frame.
		MissionObjects.GetComponent<RectTransform> ().anchoredPosition = Vector3.Lerp (MissionObjects.GetComponent<RectTransform> ().anchoredPosition, new Vector3 (MissionObjectsXpos, -159f, 0f), Time.deltaTime * 5f);

		switch (MissionAtDisplay) {

		case 1:
			MissionObjectsXpos = 0;
			break;

		case 2:
			// Panels are 1050 apart, so mission n sits at -(n-1) * 1050.
			MissionObjectsXpos = -1050;

			break;

		case 3:
			
			MissionObjectsXpos = -2100;

			break;

		case 4:

			MissionObjectsXpos = -3150;

			break;

		case 5:

			MissionObjectsXpos = -4200;

			break;

		case 6:

			MissionObjectsXpos = -5250;
			
			break;
		}

		// Escape first closes an open objectives panel; with none open it leaves to mode
		// selection.
		if (Input.GetKeyDown(KeyCode.Escape)) {
			if (ShowingObjectives) {
				disableAllObjectiveImages ();
			} else {
				LoadModeSelectionScene ();
			}
		}

		// Progress 0.45 is shown as "45%". The reference is dropped once loading is done.
		if (loading_obj != null) {
			if (!loading_obj.isDone) {
				LoadingText.text = string.Empty + (int)(loading_obj.progress * 100) + "%";
			}else{
				loading_obj = null;
			}
		}
	
		// A touch inside RectFire sets touchState to 1 while down and 2 when lifted. With several
		// touches the last one decides, and touches outside RectFire change nothing.
		for (int i = 0; i < Input.touchCount; i++) {
			if (Input.touchCount > 0 && Input.GetTouch (i).phase == TouchPhase.Began || (Input.touchCount > 0 && Input.GetTouch (i).phase == TouchPhase.Moved) || (Input.touchCount > 0 && Input.GetTouch (i).phase == TouchPhase.Stationary)) {

				if(RectFire.Contains (Input.GetTouch (i).position)){
					touchState = 1;

				}
			}else if (Input.touchCount > 0 && Input.GetTouch (i).phase == TouchPhase.Ended || Input.touchCount > 0 && Input.GetTouch (i).phase == TouchPhase.Canceled) {
				
				if(RectFire.Contains (Input.GetTouch (i).position)){
					touchState = 2;
				}

			} else {
				touchState = 3;
			}
		}
	}

	public void OnScroll () {

		// Scales the horizontal position 0 to 1 into 0 to 1000. Bands ending at 100, 350, 600 and
		// 850 shrink the current card from MaxObjectSize by 1 per 100 units; the 150-wide bands
		// after them grow the next card from MinObjectSize by 1 per 150. For example, 0.3 gives
		// 300, in the 250 to 350 band, so child 1 gets scale 2 - 50/100 = 1.5. Values below 0 or
		// above 1000 change nothing.
		int ScrollValue = (int)(ScrollView.horizontalNormalizedPosition * 1000f);
		if (ScrollValue <= 100) {
			//Mission 1
			if (ScrollValue < 0) {

			}else {
				ScrollView.content.GetChild (0).localScale = new Vector3 (MaxObjectSize - ScrollValue/100f, MaxObjectSize - ScrollValue/100f, 0f);
			}
		} else if (ScrollValue > 100 && ScrollValue <= 250) {

			ScrollView.content.GetChild (1).localScale = new Vector3 (MinObjectSize + (ScrollValue - 100) / 150f , MinObjectSize + (ScrollValue - 100) / 150f, 0f);

		}else if (ScrollValue > 250 && ScrollValue <= 350){

			ScrollView.content.GetChild (1).localScale = new Vector3 (MaxObjectSize - (ScrollValue - 250) / 100f , MaxObjectSize - (ScrollValue - 250) / 100f, 0f);

		}else if (ScrollValue > 350 && ScrollValue <= 500) {

			ScrollView.content.GetChild (2).localScale = new Vector3 (MinObjectSize + (ScrollValue - 350)/150f, MinObjectSize + (ScrollValue - 350)/150f, 0f);

		}else if (ScrollValue > 500 && ScrollValue <= 600) {

			ScrollView.content.GetChild (2).localScale = new Vector3 (MaxObjectSize - (ScrollValue - 500)/100f, MaxObjectSize - (ScrollValue - 500)/100f, 0f);

		}else if (ScrollValue > 600 && ScrollValue <= 750) {

			ScrollView.content.GetChild (3).localScale = new Vector3 (MinObjectSize + (ScrollValue - 600)/150f , MinObjectSize + (ScrollValue - 600)/150f , 0f);

		}else if (ScrollValue > 750 && ScrollValue <= 850) {

			ScrollView.content.GetChild (3).localScale = new Vector3 (MaxObjectSize -(ScrollValue - 750)/100f , MaxObjectSize -(ScrollValue - 750)/100f , 0f);

		}else if (ScrollValue > 850 && ScrollValue <= 1000) {

			ScrollView.content.GetChild (4).localScale = new Vector3 (MinObjectSize + (ScrollValue - 850)/150f, MinObjectSize + (ScrollValue - 850)/150f, 0f);
		
		}


	}

	//loading
	public void LoadLevelAsyn(string name)
	{
		// Starts the load that Update reports on, shows the loading objects, and checks for an
		// interstitial 0.2 s later.
		is_start_loading = true;
		loading_obj = Application.LoadLevelAsync(name);
		LoadingObjects.active = true;
		Invoke ("show_interst", 0.2f);
	}

	void show_interst () {
		// Requests an interstitial only when Game_Manager_CS.isNextLevel is set and CAN_SHOW_ADS
		// is 0. The flag is cleared, so each time it is set yields at most one request.
		if (Game_Manager_CS.isNextLevel && PlayerPrefs.GetInt ("CAN_SHOW_ADS", 0) == 0) {
			Game_Manager_CS.isNextLevel = false;
			ADManager.showInterstitial = true;
		}
	}

	void OnGUIs(){
		GUI.Label (new Rect(Screen.width * 0.25f, Screen.height * 0.4f, 200f, 40f), "Temp :" + touchState);
	}

	public void LoadTutorialLevel(){
			
			LoadLevelAsyn ("Level_Tutorial");
	}

	public void LoadLevel1(){
			// FIRST_TIME_2, which ModeSelectionManager.LoadEndlessMode also sets, makes only the
			// first such load show the temporary loading background and text.
			if (PlayerPrefs.GetInt ("FIRST_TIME_2", 0) == 0) {
				PlayerPrefs.SetInt ("FIRST_TIME_2", 1);
				TempLoadingBackground.SetActive (true);
				TempLoadingText.SetActive (true);
				LoadLevelAsyn ("Level1");
			}else {
				LoadLevelAsyn ("Level1");
			}
	}

	public void LoadLevel2 () {
		LoadLevelAsyn ("Level2");
	}
	
	public void LoadLevel3 () {
		LoadLevelAsyn ("Level3");
	}

	public void LoadLevel4 () {
		LoadLevelAsyn ("Level4");
	}

	public void LoadLevel5 () {
		LoadLevelAsyn ("Level5");
	}

	public void LoadLevel6 () {
		LoadLevelAsyn ("Level6");
	}

	public void LoadMenu () {
		LoadLevelAsyn ("Menu");
	}

	public void LoadStore () {
		LoadLevelAsyn ("Store");
	}

	public void LoadModeSelectionScene () {
		LoadLevelAsyn ("ModeSelection");
	}
}
