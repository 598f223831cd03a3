/*
 * Covers the scenes outside the race. It walks the tutorial through its help steps, steps level
 * selection across its missions and plays one, and checks that mode selection loads a mode or, on
 * back, the store. The waits follow each scene's timers and Time.timeScale changes, since the
 * tutorial stops time while a hint shows.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The tutorial, level selection and mode selection scenes, J18 to J20.
public class SceneTests
{
	[Fact]
	public void J18_Tutorial_StepsThroughSteeringBoostAndSlowToTheCompleteScreen()
	{
		Play.Start("Level_Tutorial", "RACE_COMPLETED=1", "SOUND=1", "BOOST_PICKUP_NUMBERS=1", "SLOW_PICKUP_NUMBERS=1");
		SwipeCS_Tutorial steps = Play.Find<SwipeCS_Tutorial>();
		TutorialManagerNew screens = Play.Find<TutorialManagerNew>();
		PlayerCarAI_CS ai = Play.Find<PlayerCarAI_CS>();
		// After 3.1 s help step 1 shows the left-right hint with its audio and stops time. Pausing
		// and resuming keep time at 0.
		Play.Wait(3.1f);
		Assert.Equal(1, steps.HelpNumber);
		Assert.True(steps.TutorialRightLeftObjects.activeSelf && steps.SwipeRLAudio.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Play.Do("back");
		Assert.True(screens.Pause_Screen);
		Play.Do("back");
		Assert.True(screens.Play_Screen);
		Assert.Equal(0f, Time.timeScale);
		// The requested right swipe changes lane, moves to step 5 and restarts time.
		Play.Do("swipe right");
		Assert.Equal(1, ai.CarLane);
		Assert.Equal(5, steps.HelpNumber);
		Assert.Equal(1f, Time.timeScale);
		Play.Wait(3.1f);
		Assert.Equal(2, steps.HelpNumber);
		// Step 2's up swipe sets MOTION_BLUR and speed 100. Step 3's down swipe sets SLOW_EFFECT
		// and timeScale 0.5.
		Play.Do("swipe up");
		Assert.Equal(1, PlayerPrefs.GetInt("MOTION_BLUR"));
		Assert.Equal(100f, ai.PlayerCarMover.speed);
		Assert.True(steps.BlurrEffect.activeSelf);
		Play.Wait(8.1f);
		Assert.Equal(3, steps.HelpNumber);
		Play.Do("swipe down");
		Assert.Equal(1, PlayerPrefs.GetInt("SLOW_EFFECT"));
		Assert.Equal(0.5f, Time.timeScale);
		Play.Until(() => screens.Tutorial_Complete_Screen);
		Assert.True(screens.TutorialCompleteObjects.activeSelf);
	}

	[Fact]
	public void J19_LevelSelection_StepsMissionsByLockStateShowsObjectivesAndPlaysTheChosenLevel()
	{
		Play.Start("LevelSelection", "IS_LEVEL4_LOCKED=1");
		// Set after Play.Start, which clears it, and before the first frame.
		Game_Manager_CS.isNextLevel = true;
		Host.Frame();
		LevelSelectionManagerNew selection = Play.Find<LevelSelectionManagerNew>();
		Assert.True(Play.Named("Mission2").transform.GetChild(0).gameObject.activeSelf);
		Assert.False(Play.Named("Mission4").transform.GetChild(0).gameObject.activeSelf);
		Assert.Equal(2600f, selection.ScrollView.velocity.x);
		// Two right steps hide the Next button. A third step and Next open mission 4's objectives,
		// and back closes them.
		Play.Do("click LevelSelectionManagerNew.onRightNavigation", "click LevelSelectionManagerNew.onRightNavigation");
		Assert.False(selection.NextButton.activeSelf);
		Play.Do("click LevelSelectionManagerNew.onRightNavigation", "click LevelSelectionManagerNew.onNextButtonClicked");
		Assert.Equal(4, selection.MissionAtDisplay);
		Assert.True(selection.NextButton.activeSelf);
		Assert.True(selection.Mission4ObjectiveImages.activeSelf);
		Play.Do("back");
		Assert.False(selection.Mission4ObjectiveImages.activeSelf || selection.ShowingObjectives);
		Play.Wait(1f);
		// A second after back, the mission strip sits between -3150 and -3000.
		Assert.InRange(selection.MissionObjects.GetComponent<RectTransform>().anchoredPosition.x, -3150f, -3000f);
		// At normalized position 0.175 the second item is scaled to 1.5.
		selection.ScrollView.horizontalNormalizedPosition = 0.175f;
		selection.OnScroll();
		Assert.Equal(1.5f, selection.ScrollView.content.GetChild(1).localScale.x, 3);
		// A scrollbar value of 0.3 settles to 0.25 within a second.
		selection.SM.SB.value = 0.3f;
		Play.Wait(1f);
		Assert.Equal(0.25f, selection.SM.SB.value, 2);
		// Play requests an interstitial, and Level4 is loaded shortly after.
		string log = Play.Log(() => Play.Do("click LevelSelectionManagerNew.onPlayButtonClicked", "wait 0.25"));
		Assert.Contains("ADManager.showInterstitial = True", log);
		Play.Wait(0.1f);
		Assert.Equal("Level4", Application.loadedLevelName);
	}

	[Fact]
	public void J20_ModeSelection_LoadsTheChosenModeAndBackGoesToTheStore()
	{
		Play.Start("ModeSelection");
		// Endless mode shows a temporary loading background, sets FIRST_TIME_2 and loads within
		// half a second, where the lap text reads Endless.
		Play.Do("click ModeSelectionManager.LoadEndlessMode");
		Assert.True(Play.Find<ModeSelectionManager>().TempLoadingBackground.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("FIRST_TIME_2"));
		Play.Wait(0.5f);
		Assert.Equal("EndlessMode", Application.loadedLevelName);
		Assert.Equal("Endless", Play.Named("LapText").GetComponent<Text>().text);
		// A second Play.Start gives a fresh engine for the back path. Store is still loaded by
		// name, and the log reports that it has no builder.
		Play.Start("ModeSelection");
		string log = Play.Log(() => Play.Do("back", "wait 0.4"));
		Assert.Equal("Store", Application.loadedLevelName);
		Assert.Contains("Scene Store has no builder", log);
	}
}
