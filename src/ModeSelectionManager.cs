/*
 * Drives the mode-selection screen. Buttons start an asynchronous scene load through
 * LoadLevelAsyn, and Update writes its percentage into LoadingText until the load is done. Escape
 * goes to the store scene.
 */
using UnityEngine;
using UnityEngine.UI;
public class ModeSelectionManager : MonoBehaviour {
	AsyncOperation loading_obj;
	public Text LoadingText;
	public GameObject LoadingObjects;
	public GameObject TempLoadingBackground;
	public GameObject TempLoadingText;

	bool is_loading;

	void Awake(){
	}

	void OnDisable () {
		PlayerPrefs.SetInt ("gameToMenu_admob", 0);
	}

	void Start(){
		ADManager.ShowBanner(2);
	}

	void disable_LoadingObjects(){
	}

	void Update(){
		if(Input.GetKeyDown(KeyCode.Escape))
			LoadStore();

		if (loading_obj != null) {
			if (!loading_obj.isDone) {
				LoadingText.text = string.Empty + (int)(loading_obj.progress * 100) + "%";
			}else{
				loading_obj = null;
			}
		}
	}

	//loading
	public void LoadLevelAsyn(string name)
	{
		loading_obj = Application.LoadLevelAsync(name);
		LoadingObjects.active = true;
	}

	void OnGUIs(){
	}

	public void LoadTutorialLevel(){
		LoadLevelAsyn ("Level_Tutorial");
	}
	
	public void LoadEndlessMode(){
		// Shares the FIRST_TIME_2 flag with the level selection screen, so only the first of these
		// loads across both screens shows TempLoadingBackground.
		if (PlayerPrefs.GetInt ("FIRST_TIME_2", 0) == 0) {
			PlayerPrefs.SetInt ("FIRST_TIME_2", 1);
			TempLoadingBackground.SetActive (true);
			LoadLevelAsyn ("EndlessMode");
		}else {
			LoadLevelAsyn ("EndlessMode");
		}
	}
	
	public void LoadMenu(){
		LoadLevelAsyn("Menu");
	}
	
	public void LoadStore(){
		LoadLevelAsyn("Store");
	}
	
	public void LoadLevelSelection(){
		LoadLevelAsyn("LevelSelection");
	}
}
