/*
 * Exercises shop, reward, menu, timer and debug components through the Play and Host harness. Each
 * test starts a scene with optional PlayerPrefs entries, builds components with Play.Make, then
 * advances frames or waits. It asserts on active flags, prefs, loaded levels, logs and GUI labels.
 * Delays are checked by waiting just short of and just past each threshold. Time.timeScale,
 * PlayerPrefs and static fields are global, so tests set them before building the components they
 * check.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

// The shop, video rewards, splash and menu, and the timed and debug helpers, J21 to J25.
public class ScreenHelperTests
{
	/// <summary>
	/// Builds a shop with a continue button and a loading group holding a Text label; the label
	/// hangs under the loading group's transform, so LoadingObjects has to be assigned first.
	/// </summary>
	static InAppSceneManager Shop()
	{
		return Play.Make<InAppSceneManager>("InApp", m =>
		{
			m.ContinueButton = Play.Child(m, "ContinueButton");
			m.LoadingObjects = Play.Child(m, "Loading", false);
			m.LoadingText = Play.Child(m.LoadingObjects.GetComponent<Transform>(), "LoadingText").AddComponent<Text>();
		});
	}

	[Fact]
	public void J21_InAppShop_BackAndContinueFollowFromMenuAndTheButtonsFollowTheAdsFlag()
	{
		Play.Start(null, "From_Menu=1", "CAN_SHOW_ADS=1");
		// Zero time scale before the shop's first frame checks that the shop puts time back to 1.
		Time.timeScale = 0;
		InAppSceneManager shop = Shop();
		Host.Frame();
		Assert.Equal(1f, Time.timeScale);
		// With From_Menu at 1 the continue button is expected hidden.
		Assert.False(shop.ContinueButton.activeSelf);
		// Back plus a 0.4 s wait goes to the menu and clears From_Menu, so the second shop, built
		// with the flag at 0, goes back to Shop instead.
		Play.Do("back", "wait 0.4");
		Assert.Equal("DummyMenu", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("From_Menu"));
		Shop().onBackPresed();
		Play.Wait(0.4f);
		Assert.Equal("Shop", Application.loadedLevelName);

		// With CAN_SHOW_ADS at 1, both the Button and the Image on the buy object are expected off
		// after one frame.
		DisableInappBt buy = Play.Make<DisableInappBt>("Buy", b => { b.gameObject.AddComponent<Button>(); b.gameObject.AddComponent<Image>(); });
		ScrollRect panel = Play.Make<ScrollRect>("Panel");
		InappSceneFirstTimeAnim hint = Play.Make<InappSceneFirstTimeAnim>("Hint", h => h.PanelRect = panel);
		InappGamePlayScene nudge = Play.Make<InappGamePlayScene>("Nudge", n => { n.PanelRect = panel; n.gameObject.SetActive(false); });
		InappHandManager hand = Play.Make<InappHandManager>("Hand");
		Host.Frame();
		Assert.False(buy.GetComponent<Button>().enabled || buy.GetComponent<Image>().enabled);
		// The first-time hint pushes the panel to -3000; the nudge's first activation leaves that,
		// and only a second activation flips it to 3000.
		Assert.Equal(-3000f, panel.velocity.x);
		nudge.gameObject.SetActive(true);
		Assert.Equal(-3000f, panel.velocity.x);
		nudge.gameObject.SetActive(false);
		nudge.gameObject.SetActive(true);
		Assert.Equal(3000f, panel.velocity.x);
		// The hand is expected hidden within 3 s.
		Play.Wait(3f);
		Assert.False(hand.gameObject.activeSelf);
	}

	[Fact]
	public void J22_VideoRewards_AddCashInTheStoreReviveInARaceAndReplayAdClicks()
	{
		Play.Start("Store");
		// Clearing the static instance lets the store's new VideoAd take that slot, and Finished
		// makes shown ads report a full view.
		VideoAd.instance = null;
		Advertisement.Result = ShowResult.Finished;
		StoreManager store = Play.Make<StoreManager>("Store", s =>
		{
			s.RewardedVideoObjects = new[] { Play.Child(s, "VideoOffer") };
			s.gameObject.AddComponent<VideoAd>();
			s.gameObject.AddComponent<videoReward>();
		});
		Host.Frame();
		// Each rewarded view adds 3000: TOTAL_CASH reads 3000 after this one and 6000 after the
		// videoReward ad.
		store.GetComponent<VideoAd>().PlayHZMediationVideoAd();
		Assert.Equal(3000, PlayerPrefs.GetInt("TOTAL_CASH"));
		Assert.False(store.RewardedVideoObjects[0].activeSelf);
		store.GetComponent<videoReward>().ShowAd();
		Assert.Equal(6000, PlayerPrefs.GetInt("TOTAL_CASH"));

		// The race runs 3.5 s, a hit and a 3.1 s wait bring up the revive screen, and a
		// rewardedVideo ad shown from it returns the game to the play screen.
		Play.Start("Level1");
		Play.Wait(3.5f);
		Play.Do("hit", "wait 3.1");
		Play.Find<ReviveCancelManagerCS>().gameObject.AddComponent<videoReward>().ShowAd("rewardedVideo");
		Assert.True(Play.Find<Game_Manager_CS>().Play_Screen);

		// ClickNumber is static and set before the component exists; at 5 the first click shows
		// both rods, and a second click does not show Rod1 again.
		EnableOnTimeScale1.ClickNumber = 5;
		EnableOnTimeScale1 clicks = Play.Make<EnableOnTimeScale1>("Ad", a => { a.Rod1 = Play.Child(a, "Rod1", false); a.Rod2 = Play.Child(a, "Rod2", false); });
		clicks.OnAdClicked();
		Assert.True(clicks.Rod1.activeSelf && clicks.Rod2.activeSelf);
		clicks.Rod1.SetActive(false);
		clicks.OnAdClicked();
		Assert.False(clicks.Rod1.activeSelf);
	}

	[Fact]
	public void J23_SplashAndMenu_LoadsAfterTheDelayAndSendsARiderAheadBackBehind()
	{
		Play.Start(null);
		// With a delay of 1, nothing is loaded at 0.9 s and ModeSelection is loaded by 1.1 s.
		Play.Make<MenuLoaderAfterSplash>("Splash", s => { s.SceneName = "ModeSelection"; s.LoadingDelay = 1; });
		Play.Wait(0.9f);
		Assert.Equal("", Application.loadedLevelName);
		Play.Wait(0.2f);
		Assert.Equal("ModeSelection", Application.loadedLevelName);

		// The rider starts at point 31, ahead of the centre bike at 20; on its first frame it is
		// moved to point 16 with its body hidden and following off, and after 4 s it shows again
		// and sits on the centre's position.
		hoMove centre = Play.Make<hoMove>("Centre", c => c.currentPoint = 20);
		MenuOppAI rider = Play.Make<MenuOppAI>("Rider", r =>
		{
			r.StartingPoint = 31;
			r.MYIMOVE = r.gameObject.AddComponent<iMove>();
			r.CenterBike = centre;
			r.MyInnerBody = Play.Child(r, "Body");
			r.Mover = centre.transform;
			r.gameObject.AddComponent<ObjectFollowCS>().Object_To_Follow = centre.gameObject;
		});
		centre.transform.position = new Vector3(5, 0, 5);
		Host.Frame();
		Assert.False(rider.MyInnerBody.activeSelf);
		Assert.Equal(16, rider.MYIMOVE.currentPoint);
		Assert.False(rider.GetComponent<ObjectFollowCS>().enabled);
		Play.Wait(4f);
		Assert.True(rider.MyInnerBody.activeSelf && rider.GetComponent<ObjectFollowCS>().enabled);
		Assert.Equal(centre.transform.position, rider.transform.position);
	}

	[Fact]
	public void J24_TimedHelpers_ActOnScaledTimeAndOnEnable()
	{
		Play.Start(null);
		GameObject target = new GameObject("Target");
		target.SetActive(false);
		GameObject other = new GameObject("Other");
		other.SetActive(false);
		// Activator delay 0.5: the target is still off at 0.45 s and on at 0.55 s.
		Play.Make<ActivateMeTimed>("Activator", a => { a.ObjectToActivate = target; a.TimeDelay = 0.5f; });
		DeactivateMeAfter leaving = Play.Make<DeactivateMeAfter>("Leaving", d => d.DeactivationTime = 1);
		EnableOtherObjectOnEnable enabler = Play.Make<EnableOtherObjectOnEnable>("Enabler", e => { e.ObjectToEnable = other; e.DelayTime = 1; });
		Play.Wait(0.45f);
		Assert.False(target.activeSelf);
		Play.Wait(0.1f);
		Assert.True(target.activeSelf);
		// While timeScale is 0, a second of waiting adds no scaled time, so both one-second
		// helpers stand at 0.55 s; the 0.5 s at scale 1 takes them to 1.05 s, past the limit.
		Time.timeScale = 0;
		Play.Wait(1f);
		Assert.True(leaving.gameObject.activeSelf);
		Assert.False(other.activeSelf);
		Time.timeScale = 1;
		Play.Wait(0.5f);
		Assert.False(leaving.gameObject.activeSelf);
		Assert.True(other.activeSelf);
		// Disabling the enabler turns its target off within a frame.
		enabler.gameObject.SetActive(false);
		Host.Frame();
		Assert.False(other.activeSelf);
		// Re-enabling restarts the one-second countdown, so the object is off again after 1.05 s.
		leaving.gameObject.SetActive(true);
		Play.Wait(1.05f);
		Assert.False(leaving.gameObject.activeSelf);
	}

	[Fact]
	public void TimedHelpers_RepeatToggleAnimateAndEndWithTheRace()
	{
		Play.Start(null);
		// Once disables itself only on its first run, while Each disables again after being
		// re-enabled.
		DisableMeAfterTime once = Play.Make<DisableMeAfterTime>("Once", d => d.DisableTime = 1);
		DisableMeAfterTime2 each = Play.Make<DisableMeAfterTime2>("Each", d => d.DisableTime = 1);
		EffectActivator blink = Play.Make<EffectActivator>("Blink", e => { e.Effect = Play.Child(e, "Effect"); e.RepetitionTime = 1; });
		HandimgMang hands = Play.Make<HandimgMang>("Hands", h => { h.Hand1Img = Play.Child(h, "Hand1"); h.Hand2Img = Play.Child(h, "Hand2"); });
		ButonEffectPlayer button = Play.Make<ButonEffectPlayer>("Button", b => { b.gameObject.AddComponent<Animation>(); b.animName = "Pulse"; b.EffectOuccrenceTime = 1; });
		CamFlashBlinker flash = Play.Make<CamFlashBlinker>("Flash", f => f.gameObject.AddComponent<SpriteRenderer>());
		loading_animation spinner = Play.Make<loading_animation>("Spinner", l => { l.loading_imgs = new[] { Play.Child(l, "A"), Play.Child(l, "B") }; l.delay_time = 0.1f; });
		PlayRandomIdleAnimation idle = Play.Make<PlayRandomIdleAnimation>("Idle", i => i.gameObject.AddComponent<Animation>());
		PlayAnimationInReverse reverse = Play.Make<PlayAnimationInReverse>("Reverse", r => { r.gameObject.AddComponent<Animation>(); r.AnimationName = "Door"; });
		PlayAnimationInForward forward = Play.Make<PlayAnimationInForward>("Forward", f => { f.gameObject.AddComponent<Animation>(); f.AnimationName = "Door"; f.AnimationSpeed = 2; });
		DestryOnRaceComplete leftover = Play.Make<DestryOnRaceComplete>("Leftover");
		// After the first frame the idle component is expected on Idle03, the hands start on Hand2
		// and the blink effect starts off.
		Host.Frame();
		Assert.True(idle.GetComponent<Animation>().IsPlaying("Idle03"));
		Assert.True(hands.Hand2Img.activeSelf && !hands.Hand1Img.activeSelf);
		Assert.False(blink.Effect.activeSelf);
		reverse.PlayReverseAnimation();
		forward.PlayAnimation();
		// With delay_time 0.1, the flash is on and the spinner shows its first image at 0.15 s,
		// and both are off by 0.25 s.
		Play.Wait(0.15f);
		Assert.True(flash.GetComponent<SpriteRenderer>().enabled);
		Assert.True(spinner.loading_imgs[0].activeSelf && !spinner.loading_imgs[1].activeSelf);
		Play.Wait(0.1f);
		Assert.False(flash.GetComponent<SpriteRenderer>().enabled);
		Assert.False(spinner.loading_imgs[0].activeSelf);
		// Reverse play sets the clip's speed to -1 and its time to 1, while forward play runs at
		// the given speed of 2.
		Assert.Equal(-1f, reverse.GetComponent<Animation>()["Door"].speed);
		Assert.Equal(1f, reverse.GetComponent<Animation>()["Door"].time);
		Assert.True(forward.GetComponent<Animation>().IsPlaying("Door"));
		Assert.Equal(2f, forward.GetComponent<Animation>()["Door"].speed);
		// About 1.05 s in, the one-second helpers have fired: the effect is on, the hands have
		// switched, the pulse is playing and both disablers are off.
		Play.Wait(0.8f);
		Assert.True(blink.Effect.activeSelf);
		Assert.True(hands.Hand1Img.activeSelf && !hands.Hand2Img.activeSelf);
		Assert.True(button.GetComponent<Animation>().IsPlaying("Pulse"));
		Assert.False(once.gameObject.activeSelf || each.gameObject.activeSelf);
		once.gameObject.SetActive(true);
		each.gameObject.SetActive(true);
		// About 2.15 s in, the blink effect has toggled back off.
		Play.Wait(1.1f);
		Assert.True(once.gameObject.activeSelf);
		Assert.False(each.gameObject.activeSelf);
		Assert.False(blink.Effect.activeSelf);
		// Setting RACE_COMPLETED makes the leftover destroy itself within 1 s, and Unity's == null
		// is true for destroyed objects.
		PlayerPrefs.SetInt("RACE_COMPLETED", 1);
		Play.Wait(1f);
		Assert.True(leftover == null);
	}

	[Fact]
	public void J25_DebugHelpers_LogMeasureAndShowWhatTheySee()
	{
		// TOTAL_CASH starts at 5, so the cash adder's 10000 shows as 10005.
		Play.Start(null, "TOTAL_CASH=5");
		CheckCollision cube = Play.Make<CheckCollision>("Cube", c => c.gameObject.AddComponent<CollisionTEst>());
		CollisionTEst2 child = Play.Make<CollisionTEst2>("ChildCube");
		GameObject car = new GameObject("PlayerCar");
		GameObject part = new GameObject("Wheel");
		part.transform.parent = car.transform;
		// Both cubes collide with a wheel parented to PlayerCar: CheckCollision logs the parent's
		// name, CollisionTEst logs the wheel under the label ParentCube, and CollisionTEst2 logs
		// the wheel under its own name.
		string log = Play.Log(() => { Host.Collide(cube.gameObject, part); Host.Collide(child.gameObject, part); });
		Assert.Contains("Cube Collided with : PlayerCar", log);
		Assert.Contains("ParentCube Collided With : Wheel", log);
		Assert.Contains("ChildCube Collided With : Wheel", log);

		distanceMeasure walker = Play.Make<distanceMeasure>("Walker");
		InternetChecker checker = Play.Make<InternetChecker>("Checker");
		OnDragBegin drag = Play.Make<OnDragBegin>("Drag");
		CheckGameState state = Play.Make<CheckGameState>("State", s => s.Canvass = Play.Child(s, "Canvas"));
		InteracetCheckScript buttons = Play.Make<InteracetCheckScript>("Buttons", b => b.button2 = b.gameObject.AddComponent<Button>());
		Host.Frame();
		// Moving from the origin to (3,4,0) covers 5 units, the square root of 9 plus 16, which
		// the next frame logs.
		walker.transform.position = new Vector3(3, 4, 0);
		Assert.Contains("Total Distance... 5", Play.Log(Host.Frame));
		// The drag start, the pause and the unreachable network are expected among the GUI labels,
		// with the canvas hidden and the button made non-interactable.
		drag.OnBeginDrag(new PointerEventData());
		Host.ApplicationPause(true);
		Host.Frame();
		Assert.Contains("Current Status: NotReachable", Host.Labels);
		Assert.Contains("Temp :1", Host.Labels);
		Assert.Contains("Game paused", Host.Labels);
		Assert.False(state.Canvass.activeSelf);
		Assert.False(buttons.button2.interactable);
		Play.Make<DummyCashAdder>("Cash").AddCash();
		Assert.Equal(10005, PlayerPrefs.GetInt("TOTAL_CASH"));
		// Loading a scene keeps the internet checker and destroys the drag handler.
		Application.LoadLevel("ModeSelection");
		Assert.True(checker != null && drag == null);
	}
}
