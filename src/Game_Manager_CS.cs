/*
 * Drives one race scene's screen state: the play, pause, level-complete, level-failed, revive and
 * in-app screens are each entered through a Show method. Each Show method sets the screen flags,
 * toggles the panel objects, pauses or plays opponent audio, shows or hides the banner, and writes
 * IS_PAUSED to PlayerPrefs. Time.timeScale is changed either at once or through delayed
 * time0/time1 invokes. Update maps the Escape key between play and pause and reports progress for
 * scene loads started by LoadLevelAsyn. Completing a level records the next scene name and sets a
 * PlayerPrefs key for that level.
 */
using UnityEngine;
using UnityEngine.UI;

public class Game_Manager_CS : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so it stays null until a manager has started, and the most recently
    /// started manager replaces any earlier one.
    /// </summary>
    public static Game_Manager_CS instance;
    /// <summary>
    /// Reset to empty in Start and filled only by ShowLevelCompleteObjects, and only for Level1
    /// through Level4.
    /// </summary>
    public static string NextLevel_name = string.Empty;
    public GameObject PlayScreenObjects;
    public GameObject PauseScreenObjects;
    public GameObject LevelCompleteObjects;
    public GameObject LevelFailedObjects;
    public GameObject ReviveObjects;
    /// <summary>
    /// Each Show method sets exactly one of these true. Update reads Play_Screen, Pause_Screen and
    /// In_App_Screen to decide what Escape does.
    /// </summary>
    public bool Play_Screen, Pause_Screen, Level_Complete_Screen, Level_Failed_Screen, Revive_Screen, In_App_Screen;

    /// <summary>
    /// Holds the pending load from LoadLevelAsyn. Update clears it once isDone, which also stops
    /// the percentage from updating.
    /// </summary>
    AsyncOperation loading_obj;
    public Text LoadingText;
    public GameObject LoadingObjects;
    public bool HasOpponents;
    // opponent horses audio
    public AudioSource[] opponent_horses;
    public static bool isNextLevel;
    void Awake()
    {
        // Without opponents, PositionCalculator is turned off in every scene except EndlessMode.
        if (HasOpponents)
        {

        }
        else
        {
            if (Application.loadedLevelName != "EndlessMode")
                this.gameObject.GetComponent<PositionCalculator>().enabled = false;
        }
    }
    void Start()
    {
        instance = this;
        // Statics outlive scene loads, so they are reset here for each new run.
        isNextLevel = false;
        NextLevel_name = string.Empty;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        ShowPlayScreenObjects();
        // The run's cash and hurdle counters start from 0 every time the scene starts.
        PlayerPrefs.SetInt("CURRENT_CASH", 0);
        PlayerPrefs.SetInt("HurdlesCrossed", 0);
        mute_oppo_audios(false);
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }
    void mute_oppo_audios(bool status)
    {
        // With an empty array nothing is done. Null entries are skipped by the check on a.
        if (opponent_horses.Length == 0)
            return;
        foreach (AudioSource a in opponent_horses)
        {
            // status true pauses each source, and false calls Play on each.
            if (status && a)
                a.Pause();
            else if (!status && a)
                a.Play();
        }
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // On the complete, failed and revive screens, Escape does nothing.
            if (Play_Screen)
            {
                ShowPauseScreenObjects();
            }
            else if (Pause_Screen)
            {
                ShowPlayScreenObjects();
            }
            else if (In_App_Screen)
            {
                ShowPlayScreenObjects();
            }
        }
        if (loading_obj != null)
        {
            if (!loading_obj.isDone)
            {
                // Example: a progress of 0.456 gives (int)45.6 = 45, shown as "45%".
                LoadingText.text = string.Empty + (int)(loading_obj.progress * 100) + "%";
            }
            else
            {
                loading_obj = null;
            }
        }

    }
    public void ShowPlayScreenObjects()
    {
        // A pause's pending freeze must not fire after play has resumed.
        CancelInvoke("time0");
        // The motion-blur branch and the default branch both restore speed 1 and re-assert it 0.1
        // s later through time1. The slow-effect branch leaves the game at half speed.
        if (PlayerPrefs.GetInt("MOTION_BLUR", 0) == 1)
        {
            Time.timeScale = 1;
            Invoke("time1", 0.1f);
        }
        else if (PlayerPrefs.GetInt("SLOW_EFFECT", 0) == 1)
        {
            Time.timeScale = 0.5f;
        }
        else
        {
            Time.timeScale = 1;
            Invoke("time1", 0.1f);
        }
        PlayerPrefs.SetInt("IS_PAUSED", 0);
        this.Play_Screen = true;
        this.Pause_Screen = false;
        this.Level_Complete_Screen = false;
        this.Level_Failed_Screen = false;
        this.Revive_Screen = false;
        this.In_App_Screen = false;
        // Only the play panel is null-checked; the other four panels must be assigned or SetActive
        // throws.
        if (PlayScreenObjects)
        {
            this.PlayScreenObjects.SetActive(true);
        }
        this.PauseScreenObjects.SetActive(false);
        this.LevelCompleteObjects.SetActive(false);
        this.LevelFailedObjects.SetActive(false);
        this.ReviveObjects.SetActive(false);
        mute_oppo_audios(false);
        ADManager.HideBanner();
    }
    public void ShowPauseScreenObjects()
    {
        mute_oppo_audios(true);
        PlayerPrefs.SetInt("IS_PAUSED", 1);
        this.Play_Screen = false;
        this.Pause_Screen = true;
        this.Level_Complete_Screen = false;
        this.Level_Failed_Screen = false;
        this.Revive_Screen = false;
        this.In_App_Screen = false;
        this.PlayScreenObjects.SetActive(false);
        this.PauseScreenObjects.SetActive(true);
        this.LevelCompleteObjects.SetActive(false);
        this.LevelFailedObjects.SetActive(false);
        this.ReviveObjects.SetActive(false);
        // Time stops 0.1 s of game time after the pause screen appears rather than at once;
        // ShowPlayScreenObjects cancels this invoke if play resumes first.
        Invoke("time0", 0.1f);
        ADManager.ShowBanner(2);
        ADManager.Paused();
    }
    /// <summary>
    /// Called only by name through Invoke, so renaming it breaks those calls silently.
    /// </summary>
    void time0()
    {
        Time.timeScale = 0;
    }
    void time1()
    {
        Time.timeScale = 1;
    }
    public void ShowLevelCompleteObjects()
    {
        // Invoke delays run on scaled time, so timeScale is set to 1 first; at 0 the 3-second
        // time0 would never fire.
        Time.timeScale = 1;
        Invoke("time0", 3);
        mute_oppo_audios(true);
        PlayerPrefs.SetInt("IS_PAUSED", 1);
        this.Play_Screen = false;
        this.Pause_Screen = false;
        this.Level_Complete_Screen = true;
        this.Level_Failed_Screen = false;
        this.Revive_Screen = false;
        this.In_App_Screen = false;
        this.PlayScreenObjects.SetActive(false);
        this.PauseScreenObjects.SetActive(false);
        this.LevelCompleteObjects.SetActive(true);
        this.LevelFailedObjects.SetActive(false);
        this.ReviveObjects.SetActive(false);
        isNextLevel = true;
        // Example: finishing Level2 sets NextLevel_name to "Level3" and IS_LEVEL3_LOCKED to 1.
        // Level5 and any other scene leave the name empty.
        if (Application.loadedLevelName == "Level1")
        {
            NextLevel_name = "Level2";
            PlayerPrefs.SetInt("IS_LEVEL2_LOCKED", 1);
        }
        else if (Application.loadedLevelName == "Level2")
        {
            NextLevel_name = "Level3";
            PlayerPrefs.SetInt("IS_LEVEL3_LOCKED", 1);
        }
        else if (Application.loadedLevelName == "Level3")
        {
            NextLevel_name = "Level4";
            PlayerPrefs.SetInt("IS_LEVEL4_LOCKED", 1);
        }
        else if (Application.loadedLevelName == "Level4")
        {
            NextLevel_name = "Level5";
            PlayerPrefs.SetInt("IS_LEVEL5_LOCKED", 1);
        }
        // The flag becomes 1 when missing or 0. LoadLevel2 through LoadLevel5 set it back to 0.
        if (!PlayerPrefs.HasKey("gameToMenu_admob") || PlayerPrefs.GetInt("gameToMenu_admob") == 0)
        {
            PlayerPrefs.SetInt("gameToMenu_admob", 1);
        }
        ADManager.ShowBanner(2);
        ADManager.Cleared();
    }
    /// <summary>
    /// Invoked by the failed screen at 4.8 s, just before time0 freezes the game at 5 s.
    /// </summary>
    void opp0_audio()
    {
        mute_oppo_audios(false);
    }
    public void ShowLevelFailedObjects()
    {
        // Unlike the complete screen, opponent audio is not paused here; the race keeps running
        // for 5 s before time stops.
        Time.timeScale = 1;
        Invoke("time0", 5);
        Invoke("opp0_audio", 4.8f);
        PlayerPrefs.SetInt("IS_PAUSED", 1);
        this.Play_Screen = false;
        this.Pause_Screen = false;
        this.Level_Complete_Screen = false;
        this.Level_Failed_Screen = true;
        this.Revive_Screen = false;
        this.In_App_Screen = false;
        this.PlayScreenObjects.SetActive(false);
        this.PauseScreenObjects.SetActive(false);
        this.LevelCompleteObjects.SetActive(false);
        this.LevelFailedObjects.SetActive(true);
        this.ReviveObjects.SetActive(false);
        ADManager.ShowBanner(2);
        ADManager.Failed();
    }
    public void ShowReviveObjects()
    {
        mute_oppo_audios(true);
        PlayerPrefs.SetInt("IS_PAUSED", 1);
        this.Play_Screen = false;
        this.Pause_Screen = false;
        this.Level_Complete_Screen = false;
        this.Level_Failed_Screen = false;
        this.Revive_Screen = true;
        this.In_App_Screen = false;
        this.PlayScreenObjects.SetActive(false);
        this.PauseScreenObjects.SetActive(false);
        this.LevelCompleteObjects.SetActive(false);
        this.LevelFailedObjects.SetActive(false);
        this.ReviveObjects.SetActive(true);
        // The revive screen freezes immediately, with no delayed invoke.
        Time.timeScale = 0;
    }
    public void OpenInAppInGamePlay()
    {
        // The in-app screen opens only when all four keys are 0: no start-up animation, no motion
        // blur, no slow effect and not already paused.
        if (PlayerPrefs.GetInt("Playing_Start_Up_Animation", 0) == 0 &&
           PlayerPrefs.GetInt("MOTION_BLUR", 0) == 0 &&
           PlayerPrefs.GetInt("SLOW_EFFECT", 0) == 0 &&
           PlayerPrefs.GetInt("IS_PAUSED", 0) == 0
           )
        {
            ShowInAppObjects();
        }

    }
    public void ShowInAppObjects()
    {
        // All five panels are hidden; only the In_App_Screen flag marks this state, and Escape
        // leads back to play.
        Time.timeScale = 0;
        PlayerPrefs.SetInt("IS_PAUSED", 1);
        this.Play_Screen = false;
        this.Pause_Screen = false;
        this.Level_Complete_Screen = false;
        this.Level_Failed_Screen = false;
        this.Revive_Screen = false;
        this.In_App_Screen = true;
        this.PlayScreenObjects.SetActive(false);
        this.PauseScreenObjects.SetActive(false);
        this.LevelCompleteObjects.SetActive(false);
        this.LevelFailedObjects.SetActive(false);
        this.ReviveObjects.SetActive(false);
        ADManager.HideBanner();
    }
    public void LoadLevelAsyn(string name)
    {
        // Update reads loading_obj each frame to show progress in LoadingText while LoadingObjects
        // is visible.
        loading_obj = Application.LoadLevelAsync(name);
        LoadingObjects.active = true;
    }
    public void LoadLevelSelectionScene(bool isAd)
    {
        LoadLevelAsyn("LevelSelection");
    }
    public void LoadModeScene(bool isAd)
    {
        LoadLevelAsyn("ModeSelection");
    }
    public void LoadMenuScene()
    {
        LoadLevelAsyn("Menu");
    }
    public void restart_level()
    {
        // Restarting reloads the current scene by name, so Start resets the run's counters again.
        LoadLevelAsyn(Application.loadedLevelName);
    }
    public void LoadHorseLevel1()    
    {
        // This method and LoadLevel1 both load Level1.
        LoadLevelAsyn("Level1");
    }
    public void LoadLevel1()
    {
        LoadLevelAsyn("Level1");
    }
    public void LoadLevel2()
    {

        // LoadLevel2 through LoadLevel5 all go to LevelSelection and reset gameToMenu_admob to 0.
        // Only LoadLevel3 through LoadLevel5 call PlayerPrefs.Save.
        LoadLevelAsyn("LevelSelection");
        PlayerPrefs.SetInt("gameToMenu_admob", 0);
    }
    public void LoadLevel3()
    {
        LoadLevelAsyn("LevelSelection");
        PlayerPrefs.SetInt("gameToMenu_admob", 0);
        PlayerPrefs.Save();
    }
    public void LoadLevel4()
    {
        LoadLevelAsyn("LevelSelection");
        PlayerPrefs.SetInt("gameToMenu_admob", 0);
        PlayerPrefs.Save();
    }


    public void LoadLevel5()
    {
        LoadLevelAsyn("LevelSelection");
        PlayerPrefs.SetInt("gameToMenu_admob", 0);
        PlayerPrefs.Save();
    }

    public void LoadEndlessMode()
    {
        // In EndlessMode, Awake leaves PositionCalculator enabled even without opponents.
        LoadLevelAsyn("EndlessMode");
    }
}
