/*
 * Plays the Level1 race through the commands Play.Do sends ("swipe", "push", "hit", "clear",
 * "back", "click", "wait"), mixed with direct writes to component fields and PlayerPrefs.
 * Play.Wait and Play.Until run simulated frames, so the waits mirror the scene's timers: the
 * start-up ends after about three seconds, the revive screen follows a hit by about three, and the
 * complete screen follows the finish by about five. Each test starts from Play.Start, which resets
 * the engine, some statics and the given prefs.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// The race scene's jobs, J01 to J12, through the example's race builder and commands.
public class RaceTests
{
	/// <summary>
	/// GameObject.Find returns null for a missing name, so a missing object or Text component fails
	/// the test with an exception.
	/// </summary>
	static string Text(string name) { return Play.Named(name).GetComponent<Text>().text; }

	[Fact]
	public void J01_RaceStart_PlaysTheStartClipAndCuesAndHoldsJumpsForThreeSeconds()
	{
		Play.Start("Level1", "SOUND=1");
		Play.Wait(0.5f);
		MainCamAnimationPlayerCS cam = Play.Find<MainCamAnimationPlayerCS>();
		// Half a second in, the start clip plays, Playing_Start_Up_Animation is 1 and only the
		// "get ready" cue is on.
		Assert.True(cam.GetComponent<Animation>().IsPlaying("HorseStartCamAnimation1"));
		Assert.Equal(1, PlayerPrefs.GetInt("Playing_Start_Up_Animation"));
		Assert.True(cam.GetReadyAudio.activeSelf);
		Assert.False(cam.LetsStartAudio.activeSelf);
		// A swipe up during start-up leaves JumpDelay false, so no jump starts.
		Play.Do("swipe up");
		Assert.False(Play.Find<SwipeCS>().JumpDelay);
		// At about 1.1 s the second cue is on. By 3.1 s both cues are off, the flag is 0, and a
		// swipe up now sets JumpDelay.
		Play.Wait(0.6f);
		Assert.True(cam.LetsStartAudio.activeSelf);
		Play.Wait(2f);
		Assert.False(cam.GetReadyAudio.activeSelf || cam.LetsStartAudio.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("Playing_Start_Up_Animation"));
		Play.Do("swipe up");
		Assert.True(Play.Find<SwipeCS>().JumpDelay);
	}

	[Fact]
	public void J02_Running_RampsToTheHorsesTopSpeedCapsItOnCollisionAndSlowsAfterACrash()
	{
		Play.Start("Level1", "OPPONENT_CAR=4");
		Host.Frame();
		PlayerCarAI_CS ai = Play.Find<PlayerCarAI_CS>();
		Assert.True(ai.PlayerCar4.activeSelf);
		Assert.False(ai.PlayerCar1.activeSelf);
		// OPPONENT_CAR 4 turns on PlayerCar4 only, with a top speed of 52. Seven seconds ramp
		// CurrentSpeed to it, and the mover's speed tracks it.
		Assert.Equal(52f, ai.MaxSpeed);
		Play.Wait(7f);
		Assert.Equal(52f, ai.CurrentSpeed, 0.2f);
		Assert.Equal(ai.CurrentSpeed, ai.PlayerCarMover.speed, 0.2f);
		// A shake marks the collision and holds CurrentSpeed at 15.
		Play.Find<ShakerCS>().shake = 0.5f;
		Play.Wait(0.1f);
		Assert.True(ai.HorseCollided);
		Assert.Equal(15f, ai.CurrentSpeed);
		Play.Wait(0.5f);
		// Once the failure reason is Destroyed, speed falls by about 6 per second.
		PlayerPrefs.SetString("LEVEL_FAILED_REASON", "Destroyed");
		float before = ai.CurrentSpeed;
		Play.Wait(1f);
		Assert.Equal(before - 6f, ai.CurrentSpeed, 0.2f);
	}

	[Fact]
	public void J03_Lanes_SwipesChangeLaneThroughTheClipsAndTwoQuickChangesShowTheSkidMarks()
	{
		Play.Start("Level1");
		Play.Wait(0.5f);
		PlayerCarAI_CS ai = Play.Find<PlayerCarAI_CS>();
		Animation lanes = ai.Lane_Changer.GetComponent<Animation>();
		// Swipe right sets lane 1 and plays the middle-to-right clip at speed 2.3. A swipe left
		// 0.25 s later returns to lane 0 through the matching clip.
		Play.Do("swipe right");
		Assert.Equal(1, ai.CarLane);
		Assert.True(lanes.IsPlaying("MovingFromMiddleToRight"));
		Assert.Equal(2.3f, lanes["MovingFromMiddleToRight"].speed);
		Play.Wait(0.25f);
		Play.Do("swipe left");
		Assert.Equal(0, ai.CarLane);
		Assert.True(lanes.IsPlaying("MovingFromRightToMiddle"));
		// The second quick change shows the straight skid marks 0.2 s later, and they are gone 0.5
		// s after that.
		Play.Wait(0.2f);
		Assert.True(ai.straightSkidMarks.activeSelf);
		Play.Wait(0.5f);
		Assert.False(ai.straightSkidMarks.activeSelf);
		// Reaching lap 2 raises the lane-changing speed to 2.4.
		Play.Find<LapCountManagerCS>().CurrentLap = 2;
		Host.Frame();
		Assert.Equal(2.4f, ai.Lane_Changer.LaneChangingSpeed);
	}

	[Fact]
	public void J04_Jump_AnUpSwipeOffABridgeCostsFuelAndPlaysTheRidersJump()
	{
		Play.Start("Level1", "OPPONENT_CAR=2");
		Play.Wait(3.2f);
		SwipeCS swipe = Play.Find<SwipeCS>();
		Image fuel = Play.Find<PlayerFuelManagerCS>().GetComponent<Image>();
		Animation rider = Play.Find<PlayerCarAI_CS>().PlayerCar2.transform.GetChild(0).GetComponent<Animation>();
		// With the bridge points at 0 and 100 the swipe up is refused.
		swipe.BridgeStartingPoint1 = 0;
		swipe.BridgeStartingPoint2 = 100;
		Play.Do("swipe up");
		Assert.False(swipe.JumpDelay);
		// With both points at 1000 the jump goes ahead, takes 0.05 off the fuel fill and plays the
		// Jump clip.
		swipe.BridgeStartingPoint1 = swipe.BridgeStartingPoint2 = 1000;
		float before = fuel.fillAmount;
		Play.Do("swipe up");
		Assert.Equal(before - 0.05f, fuel.fillAmount, 2);
		Assert.True(rider.IsPlaying("Jump"));
	}

	[Fact]
	public void J05_Push_RaisesTopSpeedToThePushSpeedAndDrainsFuelFiveTimesFaster()
	{
		Play.Start("Level1", "OPPONENT_CAR=3");
		Play.Wait(3f);
		PlayerCarAI_CS ai = Play.Find<PlayerCarAI_CS>();
		PlayerFuelManagerCS fuel = Play.Find<PlayerFuelManagerCS>();
		Assert.Equal(52f, ai.MaxSpeed);
		// Push raises the drain from 0.05 to 0.25, five times as fast, and within a second the top
		// speed is 60.
		Play.Do("push");
		Assert.Equal(0.25f, fuel.FuelConsumtionSpeed, 3);
		Play.Wait(1f);
		Assert.Equal(60f, ai.MaxSpeed);
		// Release brings the drain back to 0.05, and two seconds later the top speed is back near
		// 52.
		Play.Do("release");
		Assert.Equal(0.05f, fuel.FuelConsumtionSpeed, 3);
		Play.Wait(2f);
		Assert.Equal(52f, ai.MaxSpeed, 0.2f);
		// The push also stops when its finger slides out of the area or is canceled, and a swipe
		// that only ends in the area leaves the drain alone.
		Play.Do("push");
		Finger(new Vector2(300, 240), TouchPhase.Moved, 1);
		Assert.Equal(0.05f, fuel.FuelConsumtionSpeed, 3);
		Play.Do("push");
		Finger(new Vector2(300, 48), TouchPhase.Canceled, 1);
		Assert.Equal(0.05f, fuel.FuelConsumtionSpeed, 3);
		Finger(new Vector2(300, 240), TouchPhase.Began, 0);
		Finger(new Vector2(300, 48), TouchPhase.Ended, 0);
		Assert.Equal(0.05f, fuel.FuelConsumtionSpeed, 3);
		Play.Wait(0.5f);
		Assert.Equal(52f, ai.MaxSpeed, 0.2f);
	}

	/// <summary>
	/// Adds one touch for the given finger, then runs a frame so the scripts' Update sees it.
	/// </summary>
	static void Finger(Vector2 at, TouchPhase phase, int finger)
	{
		Host.AddTouch(at, phase, finger);
		Host.Frame();
	}

	[Fact]
	public void J06_Fuel_DrainsShowsItsPercentTiresTheHorseWhenEmptyAndRefills()
	{
		Play.Start("Level1");
		Play.Wait(1f);
		PlayerFuelManagerCS fuel = Play.Find<PlayerFuelManagerCS>();
		Game_Manager_CS gm = Play.Find<Game_Manager_CS>();
		Image bar = fuel.GetComponent<Image>();
		// After a second of draining the bar reads 94 to 95 percent, and FuelText shows that value
		// with a percent sign.
		Assert.InRange(fuel.FuelPercentage, 94, 95);
		Assert.Equal(fuel.FuelPercentage + "%", Text("FuelText"));
		// REFILL adds 0.05 to the fill in one frame: 0.5 becomes 0.55.
		bar.fillAmount = 0.5f;
		fuel.REFILL = true;
		Host.Frame();
		Assert.Equal(0.55f, bar.fillAmount, 3);
		// A nearly empty bar sets the reason to "Horse Is Tired" within 0.1 s, but the failed
		// screen is not up yet.
		bar.fillAmount = 0.0001f;
		Play.Wait(0.1f);
		Assert.Equal("Horse Is Tired", PlayerPrefs.GetString("LEVEL_FAILED_REASON"));
		Assert.False(gm.Level_Failed_Screen);
		float speed = Play.Find<PlayerCarAI_CS>().CurrentSpeed;
		// Three seconds later the failed screen is up and the horse has lost more than 10 speed.
		Play.Wait(3f);
		Assert.True(gm.Level_Failed_Screen);
		Assert.True(Play.Find<PlayerCarAI_CS>().CurrentSpeed < speed - 10);
	}

	[Fact]
	public void J07_LapsAndFinish_CountsLapsAndCompletesTheLevelAfterTheLastOne()
	{
		Play.Start("Level1", "SOUND=1");
		LapCountManagerCS laps = Play.Find<LapCountManagerCS>();
		Animation cam = Play.Find<MainCamAnimationPlayerCS>().GetComponent<Animation>();
		Play.Wait(0.5f);
		Assert.Equal("1/3", Text("LapText"));
		// Play.Until runs frames for up to 30 s until the lap changes. The extra frame lets the
		// HUD show the new lap.
		Play.Until(() => laps.CurrentLap == 2);
		Host.Frame();
		Assert.Equal("2/3", Text("LapText"));
		Assert.True(cam.IsPlaying("CamAnimationLapComplete"));
		Assert.True(laps.LapCompleteAudio.activeSelf);
		// Lap 4 means three laps are done. The text stays at 3/3, RACE_COMPLETED is 1, and one of
		// the two finish clips and the fireworks start.
		Play.Until(() => laps.CurrentLap == 4);
		Host.Frame();
		Assert.Equal("3/3", Text("LapText"));
		Assert.Equal(1, PlayerPrefs.GetInt("RACE_COMPLETED"));
		Assert.True(cam.IsPlaying("CamAnimation17_RaceComplete") || cam.IsPlaying("CamAnimation18_RaceComplete2"));
		Assert.True(laps.FireWorks.activeSelf);
		// About five seconds later the complete screen shows, Level2's flag is set and Level2 is
		// named as next.
		Play.Wait(5.1f);
		Assert.True(Play.Find<Game_Manager_CS>().Level_Complete_Screen);
		Assert.Equal(1, PlayerPrefs.GetInt("IS_LEVEL2_LOCKED"));
		Assert.Equal("Level2", Game_Manager_CS.NextLevel_name);
	}

	[Fact]
	public void Screens_ARestartJustAfterTheLevelCompleteScreenEndsTheOldScenesInvokes()
	{
		Play.Start("Level1");
		// The 60 s limit covers a full race with no input.
		Play.Until(() => Play.Find<Game_Manager_CS>().Level_Complete_Screen, 60f);
		Play.Wait(0.5f);
		// Restarting right after the complete screen and waiting 6 s must log no exception from
		// the old scene and leave timeScale at 1.
		string log = Play.Log(() => Play.Do("click Game_Manager_CS.restart_level", "wait 6"));
		Assert.True(Play.Find<Game_Manager_CS>().Play_Screen);
		Assert.DoesNotContain("Exception", log);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void J08_Position_RanksTheHorseAgainstTheTwoOpponents()
	{
		Play.Start("Level1");
		Play.Wait(1f);
		PositionCalculator position = Play.Find<PositionCalculator>();
		// Every frame of the first stretch shows the horse last.
		for (int frame = 0; frame < 270; frame++)
		{
			Host.Frame();
			Assert.Equal("Position 3/3", Text("PositionText"));
		}
		Assert.Equal(2, position.Opp1AI.MyLap);
		Assert.Equal(2, position.PlayerLapManager.CurrentLap);
		// With both opponents stopped, five seconds is enough for the horse to rank first.
		position.Opp1Mover.speed = position.Opp2Mover.speed = 0;
		Play.Wait(5f);
		Assert.Equal(1, position.MyCurrentPosition);
		Assert.Equal("Position 1/3", Text("PositionText"));
		// A lap behind both opponents is last.
		position.Opp1AI.MyLap = position.Opp2AI.MyLap = position.PlayerLapManager.CurrentLap + 1;
		Host.Frame();
		Assert.Equal(3, position.MyCurrentPosition);
	}

	[Fact]
	public void J09_KnockOut_HidesTheEliminatedOpponentAndCompletesOnItsCount()
	{
		Play.Start("Level1");
		// The knock-out eliminator is built through Play.Make so is_knockOut and GMCS are set
		// before Awake.
		eliminator knockOut = Play.Make<eliminator>("Eliminator", e => { e.is_knockOut = true; e.GMCS = Play.Find<Game_Manager_CS>(); });
		Host.Frame();
		GameObject passing = new GameObject("Passing") { tag = "opp_p" };
		GameObject eliminated = new GameObject("Eliminated") { tag = "opp_e" };
		// Five opponent passes, then an opp_e trigger hides that object.
		for (int i = 0; i < 5; i++) { Host.Trigger(knockOut.gameObject, passing); }
		Host.Trigger(knockOut.gameObject, eliminated);
		Assert.False(eliminated.activeSelf);
		// The next pass sets complete_on_eliminate, and the complete screen follows about five
		// seconds later.
		Host.Trigger(knockOut.gameObject, passing);
		Assert.True(eliminator.complete_on_eliminate);
		Play.Wait(5.1f);
		Assert.True(Play.Find<Game_Manager_CS>().Level_Complete_Screen);
	}

	[Fact]
	public void J10_Screens_PauseResumeShopAndLoadingPercent()
	{
		Play.Start("Level1");
		Play.Wait(3.1f);
		Game_Manager_CS gm = Play.Find<Game_Manager_CS>();
		AudioSource opponent = gm.opponent_horses[0];
		Assert.True(opponent.isPlaying);
		// Back opens the pause screen, sets IS_PAUSED, stops the opponent horse audio and logs a
		// banner request.
		string log = Play.Log(() => Play.Do("back"));
		Assert.True(gm.Pause_Screen);
		Assert.Equal(1, PlayerPrefs.GetInt("IS_PAUSED"));
		Assert.False(opponent.isPlaying);
		Assert.Contains("ADManager.ShowBanner(2)", log);
		Play.Wait(0.2f);
		Assert.Equal(0f, Time.timeScale);
		// With SHOW_BOTH_ADS set, the next paused frame logs the pause ad and clears the flag back
		// to 0.
		PlayerPrefs.SetInt("SHOW_BOTH_ADS", 1);
		Assert.Contains("ADManager.Paused()", Play.Log(Host.Frame));
		Assert.Equal(0, PlayerPrefs.GetInt("SHOW_BOTH_ADS"));
		Play.Do("back");
		Assert.True(gm.Play_Screen && opponent.isPlaying);
		Assert.Equal(1f, Time.timeScale);
		// From play, the shop opens and stops time.
		Play.Do("click Game_Manager_CS.OpenInAppInGamePlay");
		Assert.True(gm.In_App_Screen);
		Assert.Equal(0f, Time.timeScale);
		// Restarting shows 25% loading after 0.1 s. About 0.3 s later the old manager is
		// destroyed, so Unity's overloaded == compares it equal to null, and Level1 is loaded
		// again.
		Play.Do("click Game_Manager_CS.restart_level", "wait 0.1");
		Assert.Equal("25%", Text("LoadingText"));
		Play.Wait(0.3f);
		Assert.True(gm == null);
		Assert.Equal("Level1", Application.loadedLevelName);
	}

	[Fact]
	public void J11_Hurdles_AHitKnocksTheRodsShakesAndOpensReviveAndACleanJumpIsExcellent()
	{
		Play.Start("Level1");
		Play.Wait(3.5f);
		// A clean jump over the first hurdle shows Excellent and counts one crossed hurdle.
		Play.Do("clear");
		Play.Wait(1.3f);
		Assert.True(Play.Named("Excellent").activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("HurdlesCrossed"));
		Play.Do("hit");
		// Exactly one hurdle has HitByPlayer. Its first six children are retagged NotHurdle.
		RodForceApplier hurdle = Object.FindObjectsOfType(typeof(RodForceApplier)).Cast<RodForceApplier>().Single(h => h.HitByPlayer);
		Assert.All(Enumerable.Range(0, 6), i => Assert.Equal("NotHurdle", hurdle.transform.GetChild(i).tag));
		Assert.Equal("Destroyed", PlayerPrefs.GetString("LEVEL_FAILED_REASON"));
		Assert.True(Play.Find<MainCamAnimationPlayerCS>().GetComponent<Animation>().IsPlaying("CamAnimationHurdleHit"));
		Assert.True(Play.Find<ShakerCS>().shake > 0);
		Play.Wait(0.2f);
		// 0.2 s after the hit, the first rod has a downward force of 25.
		Assert.Equal(-25f, hurdle.transform.GetChild(0).GetComponent<Rigidbody>().addedForce.y, 3);
		Play.Wait(3f);
		Assert.True(Play.Find<Game_Manager_CS>().Revive_Screen);
		// Reviving destroys the hit hurdle within 2.5 s and turns on its prefab. Its C# fields can
		// still be read after Destroy.
		Play.Do("click ReviveCancelManagerCS.OnReviveButtonClicked");
		Play.Wait(2.5f);
		Assert.True(hurdle == null);
		Assert.True(hurdle.HurdlePrefab.activeSelf);
	}

	[Fact]
	public void J12_Revive_ReturnsToPlayUsingOnePickupAndNoThanksFailsTheLevel()
	{
		// With two revive pickups, reviving uses one, resets the failure reason and sets REVIVED.
		Play.Start("Level1", "REVIVE_PICKUP_NUMBERS=2");
		Play.Wait(3.5f);
		Play.Do("hit", "wait 3.1");
		Game_Manager_CS gm = Play.Find<Game_Manager_CS>();
		Assert.True(gm.Revive_Screen);
		Play.Do("click ReviveCancelManagerCS.OnReviveButtonClicked");
		Assert.True(gm.Play_Screen);
		Assert.Equal("No Reason", PlayerPrefs.GetString("LEVEL_FAILED_REASON"));
		Assert.Equal(1, PlayerPrefs.GetInt("REVIVED"));
		Assert.Equal(1, PlayerPrefs.GetInt("REVIVE_PICKUP_NUMBERS"));
		Play.Wait(0.2f);
		// While revived the health image blinks below full alpha. Three seconds later REVIVED is 0
		// and alpha is 1.
		Image health = Play.Find<HealthPickUpAndRiviveAnim>().MyImage;
		Assert.True(health.color.a < 1f);
		Play.Wait(3f);
		Assert.Equal(0, PlayerPrefs.GetInt("REVIVED"));
		Assert.Equal(1f, health.color.a);
		// A second hit followed by the cancel button fails the level.
		Play.Do("hit", "wait 3.1", "click ReviveCancelManagerCS.CancelRevive");
		Assert.True(gm.Level_Failed_Screen);
	}
}
