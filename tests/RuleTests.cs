/*
 * Pins the branches the race jobs rest on, mostly as xUnit theories. Each row starts a fresh
 * scene, forces its inputs into component fields, statics or PlayerPrefs, runs a frame and reads
 * one outcome. Tests that change the ad result or the audio settings statics set them back before
 * ending.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The rules and branches the jobs rest on, related cases grouped.
public class RuleTests
{
	// Laps first, then waypoints within a lap; ties go against the horse.
	[Theory]
	[InlineData(3, 2, 2, 0, 0, 0, 1)]
	[InlineData(3, 2, 4, 0, 0, 0, 2)]
	[InlineData(3, 4, 2, 0, 0, 0, 2)]
	[InlineData(3, 2, 3, 5, 0, 4, 1)]
	[InlineData(3, 2, 3, 4, 0, 4, 2)]
	[InlineData(3, 4, 3, 5, 0, 4, 2)]
	[InlineData(3, 4, 3, 4, 0, 5, 3)]
	[InlineData(3, 3, 2, 5, 4, 0, 1)]
	[InlineData(3, 3, 4, 4, 5, 0, 3)]
	[InlineData(3, 3, 3, 6, 5, 4, 1)]
	[InlineData(3, 3, 3, 5, 4, 5, 2)]
	[InlineData(3, 3, 3, 5, 5, 4, 2)]
	[InlineData(3, 3, 3, 5, 5, 5, 3)]
	public void Position_ComparesLapsThenWaypoints(int lap, int lap1, int lap2, int point, int point1, int point2, int expected)
	{
		// Rows give the horse's lap, each opponent's lap, then the three current waypoints. For
		// example, (3,2,3,5,0,4) ties the second opponent on laps, and waypoint 5 beats 4 for
		// first. (3,2,3,4,0,4) ties both values and gives second.
		Play.Start("Level1");
		Host.Frame();
		PlayerPrefs.SetInt("MOTION_BLUR", 1);
		PositionCalculator position = Play.Find<PositionCalculator>();
		// All three movers stop so the forced waypoints stay put for the ranking frame.
		position.PlayerMover.speed = position.Opp1Mover.speed = position.Opp2Mover.speed = 0;
		position.PlayerLapManager.CurrentLap = lap;
		position.Opp1AI.MyLap = lap1;
		position.Opp2AI.MyLap = lap2;
		position.PlayerMover.currentPoint = point;
		position.Opp1Mover.currentPoint = point1;
		position.Opp2Mover.currentPoint = point2;
		Host.Frame();
		Assert.Equal(expected, position.MyCurrentPosition);
	}

	// The pass that brings the count to that number: fail, complete, or hide the eliminated opponent.
	[Theory]
	[InlineData(1, 8, "opp_p", "failed")]
	[InlineData(1, 7, "opp_e", "")]
	[InlineData(2, 14, "opp_p", "failed")]
	[InlineData(2, 18, "opp_p", "complete")]
	[InlineData(2, 19, "opp_e", "hidden")]
	[InlineData(2, 18, "opp_e", "")]
	[InlineData(3, 26, "opp_p", "failed")]
	[InlineData(3, 25, "opp_p", "complete")]
	[InlineData(3, 24, "opp_e", "hidden")]
	[InlineData(3, 25, "opp_e", "")]
	public void KnockOut_CountsPerLevel(int level, int count, string tag, string expected)
	{
		Play.Start("Level1");
		eliminator knockOut = Play.Make<eliminator>("Eliminator", e => { e.is_knockOut = true; e.level_Number = level; e.GMCS = Play.Find<Game_Manager_CS>(); });
		Host.Frame();
		// The counter is set one short after the first frame, so the single trigger brings it to
		// the row's count.
		eliminator.collision_counter = count - 1;
		GameObject opponent = new GameObject("Opponent") { tag = tag };
		Host.Trigger(knockOut.gameObject, opponent);
		Assert.Equal(count, eliminator.collision_counter);
		Assert.Equal(expected == "failed", Play.Find<Game_Manager_CS>().Level_Failed_Screen);
		// Unless the pass fails the level, the reason stays "...". Level 1's eighth pass fails.
		// Level 2 fails at 14, completes at 18 and hides at 19. Level 3 fails at 26, completes at
		// 25 and hides at 24.
		Assert.Equal(expected == "failed" ? "Eliminated" : "...", PlayerPrefs.GetString("LEVEL_FAILED_REASON"));
		Assert.Equal(expected == "complete", eliminator.complete_on_eliminate);
		Assert.Equal(expected != "hidden", opponent.activeSelf);
	}

	[Fact]
	public void KnockOut_OnlyCountsInAKnockOutScene()
	{
		Play.Start("Level1");
		eliminator plain = Play.Make<eliminator>("Eliminator", e => e.GMCS = Play.Find<Game_Manager_CS>());
		Host.Frame();
		Host.Trigger(plain.gameObject, new GameObject("Opponent") { tag = "opp_p" });
		// Without is_knockOut a pass leaves the counter at 0.
		Assert.Equal(0, eliminator.collision_counter);
	}

	// Which horse runs, its start bonus (2 a horse) and its top-speed bonus.
	[Theory]
	[InlineData(0, "Horse1", 50f, 11f)]
	[InlineData(2, "Horse2", 51.3333f, 15f)]
	[InlineData(5, "Horse5", 52f, 21f)]
	[InlineData(6, "Horse6", 53f, 23f)]
	[InlineData(9, "Horse1", 50f, 11f)]
	public void Horses_GetTheirStartAndTopSpeedBonus(int car, string horse, float maxSpeed, float speedAfterOneFrame)
	{
		// After one frame the speed is 11 plus 2 per OPPONENT_CAR value: car 2 gives 15, car 5
		// gives 21, car 6 gives 23. Car 9 falls back to Horse1 and 11.
		Play.Start("Level1", "OPPONENT_CAR=" + car);
		Host.Frame();
		PlayerCarAI_CS ai = Play.Find<PlayerCarAI_CS>();
		Assert.True(Play.Named(horse).activeSelf);
		Assert.Equal(maxSpeed, ai.MaxSpeed, 3);
		Assert.Equal(speedAfterOneFrame, ai.CurrentSpeed, 3);
		Play.Wait(0.5f);
		Assert.Equal(maxSpeed, ai.MaxSpeed, 3);
	}

	[Theory]
	[InlineData(0.5f, 0.55f)]
	[InlineData(0.97f, 1f)]
	public void Fuel_RefillAddsFivePercentUpToFull(float before, float after)
	{
		Play.Start("Level1");
		Host.Frame();
		PlayerFuelManagerCS fuel = Play.Find<PlayerFuelManagerCS>();
		fuel.GetComponent<UnityEngine.UI.Image>().fillAmount = before;
		fuel.REFILL = true;
		Host.Frame();
		// A refill adds 0.05 but stops at full, so 0.97 becomes 1. REFILL is cleared after use.
		Assert.Equal(after, fuel.GetComponent<UnityEngine.UI.Image>().fillAmount, 4);
		Assert.False(fuel.REFILL);
	}

	[Fact]
	public void Fuel_AJumpNeedsMoreThanTenPercentAndTheTutorialFlagHoldsTheDrain()
	{
		Play.Start("Level1");
		Play.Wait(3.2f);
		UnityEngine.UI.Image bar = Play.Find<PlayerFuelManagerCS>().GetComponent<UnityEngine.UI.Image>();
		// At 0.105 the jump is refused: no fuel is spent and no Jump clip plays.
		bar.fillAmount = 0.105f;
		Play.Do("swipe up");
		Assert.Equal(0.105f, bar.fillAmount, 2);
		Assert.False(Play.Find<PlayerCarAI_CS>().PlayerCar1.transform.GetChild(0).GetComponent<Animation>().IsPlaying("Jump"));
		// Showing_TUTORAIL set to 1 stops the drain, so the fill holds for a second.
		PlayerPrefs.SetInt("Showing_TUTORAIL", 1);
		float held = bar.fillAmount;
		Play.Wait(1f);
		Assert.Equal(held, bar.fillAmount);
	}

	// A cleared level unlocks and names the next; level selection then opens on it.
	[Theory]
	[InlineData("Level1", "Level2", 2)]
	[InlineData("Level3", "Level4", 4)]
	[InlineData("Level5", "", 1)]
	public void LevelComplete_UnlocksTheNextLevelAndSelectionOpensOnIt(string level, string next, int mission)
	{
		Play.Start(level);
		Host.Frame();
		// Calling ShowLevelCompleteObjects directly names and unlocks the next level. Level5 has
		// no next level, so the name is empty and selection opens on mission 1.
		Play.Find<Game_Manager_CS>().ShowLevelCompleteObjects();
		Assert.Equal(next, Game_Manager_CS.NextLevel_name);
		if (next != "") { Assert.Equal(1, PlayerPrefs.GetInt("IS_" + next.ToUpperInvariant() + "_LOCKED")); }
		Assert.Equal(1, PlayerPrefs.GetInt("gameToMenu_admob"));
		// Going to level selection clears NextLevel_name.
		Play.Do("click Game_Manager_CS.LoadLevel3", "wait 0.4");
		Assert.Equal(mission, Play.Find<LevelSelectionManagerNew>().MissionAtDisplay);
		Assert.Equal("", Game_Manager_CS.NextLevel_name);
	}

	[Fact]
	public void Screens_TheInGameShopWaitsForTheStartUpAndOpensFromPlay()
	{
		Play.Start("Level1");
		Play.Wait(1f);
		Game_Manager_CS gm = Play.Find<Game_Manager_CS>();
		// At one second, during start-up, the shop request is ignored. After 3.5 s it opens, and
		// back resumes play at timeScale 1.
		gm.OpenInAppInGamePlay();
		Assert.True(gm.Play_Screen);
		Play.Wait(2.5f);
		gm.OpenInAppInGamePlay();
		Assert.True(gm.In_App_Screen);
		Play.Do("back");
		Assert.True(gm.Play_Screen);
		Play.Wait(0.2f);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void Hurdles_AHitAfterTheFinishOpensNoReviveScreen()
	{
		Play.Start("Level1");
		Play.Wait(0.5f);
		// Setting lap 4 marks the finish, so a later hit leads to the complete screen and not to
		// revive.
		Play.Find<LapCountManagerCS>().CurrentLap = 4;
		Play.Do("wait 0.1", "hit", "wait 5.1");
		Game_Manager_CS gm = Play.Find<Game_Manager_CS>();
		Assert.False(gm.Revive_Screen);
		Assert.True(gm.Level_Complete_Screen);
	}

	[Fact]
	public void Revive_ASkippedAdGivesNothingAndTheCountdownFailsTheLevel()
	{
		Play.Start("Level1");
		Play.Wait(3.5f);
		Play.Do("hit", "wait 3.1");
		Game_Manager_CS gm = Play.Find<Game_Manager_CS>();
		// Advertisement.Result is static, so the finally block restores Finished even when the
		// click throws.
		Advertisement.Result = ShowResult.Skipped;
		try { Play.Do("click ReviveCancelManagerCS.OnReviveButtonClicked"); }
		finally { Advertisement.Result = ShowResult.Finished; }
		// A skipped ad leaves the revive screen and the Destroyed reason in place. Emptying the
		// countdown image fails the level on the next frame.
		Assert.True(gm.Revive_Screen);
		Assert.Equal("Destroyed", PlayerPrefs.GetString("LEVEL_FAILED_REASON"));
		Play.Find<ReviveCancelManagerCS>().MyImage.fillAmount = 0;
		Host.Frame();
		Assert.True(gm.Level_Failed_Screen);
	}

	[Fact]
	public void Health_BlinksSlowlyOnLowHealth()
	{
		Play.Start("Level1");
		Host.Frame();
		PlayerPrefs.SetInt("LOW_HEALTH", 1);
		Host.Frame();
		HealthPickUpAndRiviveAnim health = Play.Find<HealthPickUpAndRiviveAnim>();
		Assert.Equal(191f / 255f, health.MyImage.color.a, 3);
		// Low health sets alpha to 191/255. It falls 10/255 each frame, to 41/255 after 15 frames,
		// then rises to 51/255 on the next.
		Play.Wait(15 * Host.FrameTime);
		Assert.Equal(41f / 255f, health.MyImage.color.a, 3);
		Host.Frame();
		Assert.Equal(51f / 255f, health.MyImage.color.a, 3);
	}

	[Fact]
	public void SoundSettings_TogglesSaveAndBackgroundMusicFollowsThem()
	{
		// No scene is loaded, so only the made objects run. Background music is off and SFX is on.
		Play.Start(null, "BackgroundSound=0", "SFX=1");
		AudioSource music = null;
		PlaySound sound = Play.Make<PlaySound>("Sound", p =>
		{
			p.gameObject.AddComponent<MyAudioSettings>();
			music = p.gameObject.AddComponent<AudioSource>();
			music.Play();
			p.awakeAudioSources = new[] { music };
		});
		Host.Frame();
		// The first frame stops the music because of the BackgroundSound pref.
		Assert.False(music.isPlaying);
		// Each toggle returns the new saved value. Music plays only after UpdateValuesFromPrefs
		// and BgMusicCheck read it.
		Assert.Equal(1, MyAudioSettings.ToggleSaveBackgroundSoundSettings());
		sound.UpdateValuesFromPrefs();
		sound.BgMusicCheck();
		Assert.True(music.isPlaying);
		AudioSource effect = sound.gameObject.AddComponent<AudioSource>();
		effect.clip = new AudioClip();
		Assert.Equal(0, MyAudioSettings.ToggleSaveSoundEffectsSettings());
		// PlayEffect still plays here because the old SFX value stays in effect until
		// UpdateValuesFromPrefs runs. After that the quiet source stays silent.
		PlaySound.PlayEffect(effect);
		Assert.True(effect.isPlaying);
		sound.UpdateValuesFromPrefs();
		AudioSource quiet = sound.gameObject.AddComponent<AudioSource>();
		quiet.clip = effect.clip;
		PlaySound.PlayEffect(quiet);
		Assert.False(quiet.isPlaying);
		// These statics outlive the test, so both are set back to 1.
		MyAudioSettings.soundEffects = MyAudioSettings.background = 1;
	}
}
