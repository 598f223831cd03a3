/*
 * Checks the race scene's helper components by starting a fresh Level1 engine, setting speeds,
 * prefs or transforms directly, and reading the result after single Host.Frame steps. Components
 * built outside the scene go through Play.Make, so their fields are wired before Awake runs. The
 * assembly turns off test parallelization, so the tests run one at a time.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The race scene's opponents, camera, HUD, sound and speed effects, J13 to J17.
public class RaceHelperTests
{
	[Fact]
	public void J13_Opponents_AnimateBySpeedKeepTheShadowOnTheLaneUntilACrashAndTurnTheirWheels()
	{
		Play.Start("Level1");
		Play.Wait(0.5f);
		PositionCalculator position = Play.Find<PositionCalculator>();
		// The opponent's first child is the body, with the animated rider as child 0 and a wheel
		// as child 1. Its second child carries the shadow.
		Transform body = position.Opp1AI.transform.GetChild(0);
		Animation rider = body.GetChild(0).GetComponent<Animation>();
		FreezeMyPosition shadow = position.Opp1AI.transform.GetChild(1).GetComponent<FreezeMyPosition>();
		Assert.True(rider.IsPlaying("Run"));
		Assert.Equal(46f / 60f, rider["Run"].speed, 3);
		// The start-up speed plays Run at 46/60. A mover speed of 10 switches the rider to Tarsus
		// and 0 switches it to Idlle, each seen after one frame.
		position.Opp1Mover.speed = 10;
		Host.Frame();
		Assert.True(rider.IsPlaying("Tarsus"));
		position.Opp1Mover.speed = 0;
		Host.Frame();
		Assert.True(rider.IsPlaying("Idlle"));
		// Before any crash the shadow's local x holds at -14, and it still does after the body
		// moves to x -5.
		Assert.Equal(-14f, shadow.transform.localPosition.x);
		Transform wheel = body.GetChild(1);
		Quaternion turned = wheel.localRotation;
		Host.Frame();
		Assert.NotEqual(turned.x, wheel.localRotation.x);
		// With IS_PAUSED set, the wheel's rotation x stays the same across a frame; unpaused, it
		// changed.
		PlayerPrefs.SetInt("IS_PAUSED", 1);
		turned = wheel.localRotation;
		Host.Frame();
		Assert.Equal(turned.x, wheel.localRotation.x);
		body.localPosition = new Vector3(-5, 0, 3);
		Host.Frame();
		Assert.Equal(-14f, shadow.transform.localPosition.x);
		// A collision with a Hurdle-tagged object counts as the crash. From then on the shadow
		// follows the body to x -5 and z 3.
		Host.Collide(body.gameObject, new GameObject("Rod") { tag = "Hurdle" });
		Host.Frame();
		Assert.Equal(-5f, shadow.transform.localPosition.x, 3);
		Assert.Equal(3f, shadow.transform.localPosition.z, 3);
		// With both CarRend objects inactive, the shadow hides by disabling its MeshRenderer.
		shadow.CarRend1.SetActive(false);
		shadow.CarRend2.SetActive(false);
		Host.Frame();
		Assert.False(shadow.GetComponent<MeshRenderer>().enabled);
	}

	[Fact]
	public void J14_Camera_FollowsBehindTheHorseAndShakesWhileCappingItsSpeed()
	{
		Play.Start("Level1");
		Play.Wait(2f);
		// After two seconds the camera is 10 units behind the horse on the ground plane and 4.5 to
		// 5 units up. A dot product of 1 means it faces the horse head-on.
		Transform cam = Play.Find<SmoothFollowCS>().transform;
		Transform horse = Play.Find<PlayerCarAI_CS>().transform;
		Vector3 back = cam.position - horse.position;
		Assert.Equal(10f, new Vector3(back.x, 0, back.z).magnitude, 1);
		Assert.InRange(back.y, 4.5f, 5f);
		Assert.Equal(1f, Vector3.Dot(cam.forward, (horse.position - cam.position).normalized), 3);
		ShakerCS shaker = Play.Find<ShakerCS>();
		// A shake above zero sets HorseCollided on the next frame, and half a second later it is
		// clear.
		shaker.shake = 0.5f;
		Host.Frame();
		Assert.True(shaker.PCAI.HorseCollided);
		Play.Wait(0.5f);
		Assert.False(shaker.PCAI.HorseCollided);

		// The target is at x 12 with yaw 90. One frame moves the follower a twelfth of the way on
		// both, to x 1 and yaw 7.5. The copy takes the target's x and yaw but keeps its own y of
		// 7.
		GameObject target = new GameObject("Target");
		target.transform.position = new Vector3(12, 0, 0);
		target.transform.localEulerAngles = new Vector3(0, 90, 0);
		ObjectFollowCS follower = Play.Make<ObjectFollowCS>("Follower", f => f.Object_To_Follow = target);
		GetPlayerCarTransform copy = Play.Make<GetPlayerCarTransform>("Copy", c => c.CarLAnePlayer = target);
		copy.transform.localPosition = new Vector3(0, 7, 0);
		Host.Frame();
		Assert.Equal(1f, follower.transform.position.x, 3);
		Assert.Equal(7.5f, follower.transform.eulerAngles.y, 2);
		Assert.Equal(new Vector3(12, 7, 0), copy.transform.localPosition);
		Assert.Equal(90f, copy.transform.localEulerAngles.y, 2);
	}

	[Fact]
	public void J15_Hud_ShowsCashAndBoostPickupsAndFollowsTheEffectFlags()
	{
		Play.Start("Level1", "BOOST_PICKUP_NUMBERS=2");
		// CURRENT_CASH changes between frames and the text shows 250, so the HUD reads the pref in
		// its update.
		Host.Frame();
		PlayerPrefs.SetInt("CURRENT_CASH", 250);
		Host.Frame();
		BoostPickupsMang boost = Play.Find<BoostPickupsMang>();
		Assert.Equal("250", Play.Named("CashText").GetComponent<Text>().text);
		// With two pickups the count shows, the in-app button is hidden and the image is opaque.
		// At zero the button appears and alpha drops to 196/255.
		Assert.Equal("2", boost.MyText.text);
		Assert.False(boost.BoostInappButton.activeSelf);
		Assert.Equal(1f, boost.BoostImage.color.a);
		PlayerPrefs.SetInt("BOOST_PICKUP_NUMBERS", 0);
		Host.Frame();
		Assert.True(boost.BoostInappButton.activeSelf);
		Assert.Equal(196f / 255f, boost.BoostImage.color.a, 3);
		ImageEffectsHandler effects = Play.Find<ImageEffectsHandler>();
		// SLOW_EFFECT and MOTION_BLUR each turn on only their own effect object, and clearing a
		// flag turns its object off.
		PlayerPrefs.SetInt("SLOW_EFFECT", 1);
		Host.Frame();
		Assert.True(effects.SlowEffect.activeSelf);
		Assert.False(effects.BlurrEffect.activeSelf);
		PlayerPrefs.SetInt("SLOW_EFFECT", 0);
		PlayerPrefs.SetInt("MOTION_BLUR", 1);
		Host.Frame();
		Assert.False(effects.SlowEffect.activeSelf);
		Assert.True(effects.BlurrEffect.activeSelf);
	}

	[Fact]
	public void J16_Sound_EnginePitchFollowsSpeedAndVolumeFollowsTheSoundRules()
	{
		Play.Start("Level1", "SOUND=1");
		Host.Frame();
		PlayerCarSoundManagerCS engine = Play.Find<PlayerCarSoundManagerCS>();
		AudioSource beep = Play.Find<LowHealthBeepManager>().MyAudio;
		// With MOTION_BLUR and speed 150, pitch and volume are both 1. Adding SLOW_EFFECT cuts the
		// engine to 1/3 and leaves the low-health beep at 1.
		PlayerPrefs.SetInt("MOTION_BLUR", 1);
		engine.GetComponent<hoMove>().speed = 150;
		Host.Frame();
		Assert.Equal(1f, engine.CarSound.pitch, 3);
		Assert.Equal(1f, engine.CarSound.volume);
		PlayerPrefs.SetInt("SLOW_EFFECT", 1);
		Host.Frame();
		Assert.Equal(1f / 3f, engine.CarSound.volume, 3);
		Assert.Equal(1f, beep.volume);
		// Back opens the pause screen, which mutes both sources.
		Play.Do("back");
		Host.Frame();
		Assert.Equal(0f, engine.CarSound.volume);
		Assert.Equal(0f, beep.volume);
	}

	[Fact]
	public void J17_SpeedEffects_DustEmissionAndWheelsFollowSpeed()
	{
		Play.Start("Level1");
		Host.Frame();
		PlayerPrefs.SetInt("MOTION_BLUR", 1);
		hoMove mover = Play.Find<PlayerCarAI_CS>().PlayerCarMover;
		// At speed 25 the dust start size is 0.5 and the tyre dust's local z velocity is 12.5,
		// half the speed.
		mover.speed = 25;
		Host.Frame();
		Assert.Equal(0.5f, Play.Find<DustIntensityManager>().PS.startSize);
		Assert.Equal(12.5f, Play.Find<TyreDustManager>().GetComponent<ParticleEmitter>().localVelocity.z, 3);
		Transform wheel = Play.Find<PlayerWheelSpeedManager_CS>().transform;
		Transform front = Play.Find<player_wheel_rotator>().transform;
		Quaternion wheelWas = wheel.localRotation, frontWas = front.localRotation;
		Host.Frame();
		Assert.NotEqual(wheelWas.x, wheel.localRotation.x);
		Assert.NotEqual(frontWas.x, front.localRotation.x);
		mover.speed = 70;
		Play.Wait(1f);
		ParticleEmitter sparks = Play.Find<ParticleEmissionController>().GetComponent<ParticleEmitter>();
		// After a second at speed 70 the sparks emit between 16 and 20.
		Assert.Equal(20f, sparks.maxEmission, 3);
		Assert.Equal(16f, sparks.minEmission, 3);
		// A zero timeScale freezes both wheels across a frame. It is set back to 1 for the helper
		// check below.
		Time.timeScale = 0;
		wheelWas = wheel.localRotation;
		frontWas = front.localRotation;
		Host.Frame();
		Assert.Equal(wheelWas.x, wheel.localRotation.x);
		Assert.Equal(frontWas.x, front.localRotation.x);
		Time.timeScale = 1;
		RotationHelper helper = Play.Make<RotationHelper>("Helper");
		Play.Wait(1f);
		// One second of RotationHelper turns its local x to 10 degrees.
		Assert.Equal(10f, helper.transform.localEulerAngles.x, 1);
	}
}
