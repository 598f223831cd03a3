// The host's part of the scenes: for each scene name that the scripts load, the plainest set of objects that
// such a Unity scene would hold, with their fields wired as the inspector would. No game rule is here.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Host.Scenes maps each scene name to the method that builds it. The six race names all share
	/// Race, which tells EndlessMode from the numbered levels only through
	/// Application.loadedLevelName.
	/// </summary>
	public static void Register()
	{
		foreach (string level in new[] { "Level1", "Level2", "Level3", "Level4", "Level5", "EndlessMode" }) { Host.Scenes[level] = Race; }
		Host.Scenes["Level_Tutorial"] = Tutorial;
		Host.Scenes["LevelSelection"] = LevelSelection;
		Host.Scenes["ModeSelection"] = ModeSelection;
	}

	/// <summary>
	/// A null parent leaves the object at the scene's root; passing active false is how every
	/// screen that starts hidden is made.
	/// </summary>
	static GameObject Obj(string name, Transform parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.SetActive(active);
		return go;
	}

	static Text Label(string name, Transform parent)
	{
		return Obj(name, parent).AddComponent<Text>();
	}

	// Each GameObject field still unset gets an inactive object of its own, named after the field.
	static void Fill(MonoBehaviour script)
	{
		foreach (FieldInfo f in script.GetType().GetFields())
		{
			// Only public GameObject fields that are still null are filled, each with an inactive
			// child of the script's object. Fields wired before the call are kept, which is why
			// each builder calls Fill after its own assignments. LapLine relies on it for the two
			// audio objects it extends next.
			if (f.FieldType == typeof(GameObject) && f.GetValue(script) == null) { f.SetValue(script, Obj(f.Name, script.transform, false)); }
		}
	}

	// A looped track of 24 waypoints round a circle of radius 30 that starts at (0, 0, 0).
	static Vector3[] Track()
	{
		Vector3[] points = new Vector3[24];
		for (int i = 0; i < points.Length; i++)
		{
			double a = 2 * System.Math.PI * i / points.Length;
			// Point i lies at angle 2π·i/24 round the centre (30, 0, 0). For example, i = 0 gives
			// (0, 0, 0), i = 6 gives (30, 0, 30), i = 12 gives (60, 0, 0) and i = 18 gives (30, 0,
			// -30). Neighbouring points are 60·sin(7.5°) ≈ 7.83 units apart.
			points[i] = new Vector3((float)(30 - 30 * System.Math.Cos(a)), 0, (float)(30 * System.Math.Sin(a)));
		}
		return points;
	}

	/// <summary>
	/// These are the four parts of the horse that the race and the tutorial wire to their own
	/// managers after CameraAndHorse returns.
	/// </summary>
	class Runner { public PlayerCarAI_CS ai; public hoMove mover; public CollisionDetectorCS crash; public MainCamAnimationPlayerCS cam; }

	// The camera and the horse, as the race and the tutorial hold them.
	static Runner CameraAndHorse(Vector3[] track)
	{
		Runner r = new Runner();
		GameObject camera = Obj("MainCamera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<Animation>();
		r.cam = camera.AddComponent<MainCamAnimationPlayerCS>();
		Fill(r.cam);
		SmoothFollowCS follow = camera.AddComponent<SmoothFollowCS>();
		ShakerCS shaker = camera.AddComponent<ShakerCS>();
		shaker.shake = 0;
		shaker.camera = camera.GetComponent<Camera>();

		GameObject car = Obj("PlayerCar");
		// The collider and CollisionDetectorCS share the object that Program.Hurdle makes collide
		// with a rod.
		car.AddComponent<Collider>();
		r.mover = car.AddComponent<hoMove>();
		r.mover.waypoints = track;
		r.ai = car.AddComponent<PlayerCarAI_CS>();
		r.crash = car.AddComponent<CollisionDetectorCS>();
		PlayerCarSoundManagerCS engine = car.AddComponent<PlayerCarSoundManagerCS>();
		engine.CarSound = car.AddComponent<AudioSource>();
		engine.val = 1;
		GameObject lanes = Obj("Lanes", car.transform);
		lanes.AddComponent<Animation>();
		r.ai.Lane_Changer = lanes.AddComponent<LaneChangerCS>();
		// The tutorial keeps this clip speed of 2.3. In a race, Race adds
		// LaneChangeAnimSpeedManager to this object.
		r.ai.Lane_Changer.LaneChangingSpeed = 2.3f;
		// There are six horse objects, one for each PlayerCar field. Each has a rider whose
		// animation controller is given the one shared mover.
		GameObject[] horses = new GameObject[6];
		for (int i = 0; i < horses.Length; i++)
		{
			horses[i] = Obj("Horse" + (i + 1), lanes.transform);
			GameObject rider = Obj("Rider", horses[i].transform);
			rider.AddComponent<Animation>();
			PlayerAnimationController anim = rider.AddComponent<PlayerAnimationController>();
			anim.PlayerHomove = r.mover;
			anim.RunningAnimationName = "Run";
			anim.JumpAnimationName = "Jump";
		}
		r.ai.PlayerCar1 = horses[0]; r.ai.PlayerCar2 = horses[1]; r.ai.PlayerCar3 = horses[2];
		r.ai.PlayerCar4 = horses[3]; r.ai.PlayerCar5 = horses[4]; r.ai.PlayerCar6 = horses[5];
		r.ai.Player_empty = Obj("Player_empty", lanes.transform, false);
		r.ai.PlayerCarMover = r.mover;
		r.ai.CD = r.crash;
		r.ai.straightSkidMarks = Obj("SkidMarks", lanes.transform, false);
		GameObject dust = Obj("Dust", lanes.transform);
		dust.AddComponent<ParticleSystem>();
		dust.AddComponent<DustIntensityManager>().PlayerHomove = r.mover;
		GameObject tyreDust = Obj("TyreDust", lanes.transform);
		tyreDust.AddComponent<ParticleEmitter>();
		tyreDust.AddComponent<TyreDustManager>().PlayerHomove = r.mover;
		GameObject sparks = Obj("SpeedParticles", lanes.transform);
		sparks.AddComponent<ParticleEmitter>();
		sparks.AddComponent<ParticleEmissionController>().ParentMover = r.mover;
		GameObject wheel = Obj("Wheel", lanes.transform);
		wheel.AddComponent<PlayerWheelSpeedManager_CS>().PlayerMover = r.mover;
		Obj("FrontWheel", lanes.transform).AddComponent<player_wheel_rotator>().PlayerHomove = r.mover;

		// The cross-links between the camera's scripts and the car's are set last, once both sets
		// exist.
		follow.target = car.transform;
		shaker.PCAI = r.ai;
		r.crash.MCAPCS = r.cam;
		r.crash.SCS = shaker;
		return r;
	}

	// Level1 to Level5 and EndlessMode.
	static void Race()
	{
		Vector3[] track = Track();
		Runner h = CameraAndHorse(track);

		GameObject manager = Obj("GameManager");
		Game_Manager_CS gm = manager.AddComponent<Game_Manager_CS>();
		PositionCalculator position = manager.AddComponent<PositionCalculator>();
		manager.AddComponent<AdsDisplll>();
		manager.AddComponent<LowHealthBeepManager>().MyAudio = manager.AddComponent<AudioSource>();
		gm.HasOpponents = true;
		// Only the play screen starts active; the other screens start hidden. LoadingText lives
		// inside the hidden Loading object.
		GameObject play = Obj("PlayScreen");
		gm.PlayScreenObjects = play;
		gm.PauseScreenObjects = Obj("PauseScreen", null, false);
		gm.LevelCompleteObjects = Obj("LevelCompleteScreen", null, false);
		gm.LevelFailedObjects = Obj("LevelFailedScreen", null, false);
		gm.ReviveObjects = Obj("ReviveScreen", null, false);
		gm.LoadingObjects = Obj("Loading", null, false);
		gm.LoadingText = Label("LoadingText", gm.LoadingObjects.transform);
		h.crash.GMCS = gm;

		// SwipeCS gets these two effect objects here, and ImageEffectsHandler gets the same pair
		// further down, so both scripts act on one pair.
		GameObject slow = Obj("SlowEffect");
		GameObject blur = Obj("BlurrEffect");
		SwipeCS swipe = Obj("Swipe").AddComponent<SwipeCS>();
		swipe.swape_distt = 20;
		swipe.MCAPCS = h.cam;
		swipe.PCAICS = h.ai;
		swipe.GMCS = gm;
		swipe.ParentIMove = h.mover;
		swipe.SlowEffect = slow;
		swipe.BlurrEffect = blur;
		Fill(swipe);
		h.ai.Swiper2 = swipe;

		// The bar is made with a RectTransform so that the cast for FuelBarImg holds; Obj would
		// give a plain Transform.
		GameObject bar = new GameObject("FuelBar", typeof(RectTransform));
		bar.transform.parent = play.transform;
		bar.AddComponent<Image>();
		PlayerFuelManagerCS fuel = bar.AddComponent<PlayerFuelManagerCS>();
		fuel.GMCS = gm;
		fuel.FuelBarImg = (RectTransform)bar.transform;
		fuel.FuelPercText = Label("FuelText", bar.transform);
		h.ai.PFMCS = fuel;

		LapCountManagerCS laps = LapLine(h, track, play);
		laps.GMCS = gm;
		laps.PC = position;
		laps.FinalLap = Application.loadedLevelName == "EndlessMode" ? 100 : 3;
		laps.CanShowFireWorks = true;
		laps.FireWorks = Obj("FireWorks", null, false);
		h.ai.Lane_Changer.gameObject.AddComponent<LaneChangeAnimSpeedManager>().LCM = laps;

		position.PlayerMover = h.mover;
		position.PlayerLapManager = laps;
		position.PositionText = Label("PositionText", play.transform).gameObject;
		// There are two opponents on the track's centre line: lane -1 at speed 46 and lane 1 at
		// speed 42. Both get the lap line's transform, so Opponent_AI_New counts their laps at the
		// same point as the player's.
		position.Opp1AI = Opponent("Opponent1", track, -1, 46, laps.transform, out position.Opp1Mover);
		position.Opp2AI = Opponent("Opponent2", track, 1, 42, laps.transform, out position.Opp2Mover);
		// Each AudioSource is the one that Opponent adds to the opponent's root, which is the same
		// object as its Opponent_AI_New, so GetComponent finds it.
		gm.opponent_horses = new[] { position.Opp1AI.GetComponent<AudioSource>(), position.Opp2AI.GetComponent<AudioSource>() };

		GameObject jumpText = Obj("JumpText", play.transform);
		jumpText.tag = "JumpText";
		GameObject excellent = Obj("Excellent", jumpText.transform, false);
		excellent.AddComponent<Text>().text = "Excellent";
		excellent.AddComponent<DeactivateMeAfter>().DeactivationTime = 1;
		// Waypoints 6 and 18 are (30, 0, 30) and (30, 0, -30), a quarter and three quarters of the
		// way round. At each of them a hidden spare is made first. Then a live hurdle is made on
		// the same spot, naming the spare as HurdlePrefab. Only the live hurdle has
		// InstantiateCloneOnHit set, since the spare has no replacement.
		foreach (int point in new[] { 6, 18 })
		{
			GameObject spare = Hurdle(track[point], null);
			spare.SetActive(false);
			Hurdle(track[point], spare);
		}

		GameObject panel = Obj("RevivePanel", gm.ReviveObjects.transform);
		ReviveCancelManagerCS revive = panel.AddComponent<ReviveCancelManagerCS>();
		revive.GMCS = gm;
		revive.CDCS = h.crash;
		revive.MyImage = panel.AddComponent<Image>();
		revive.MyAnimator = panel.AddComponent<Animator>();

		ShowCurrentCashCS cash = Obj("Cash", play.transform).AddComponent<ShowCurrentCashCS>();
		cash.CashText = Label("CashText", cash.transform);
		BoostPickupsMang boost = Obj("Boost", play.transform).AddComponent<BoostPickupsMang>();
		boost.MyText = Label("BoostText", boost.transform);
		boost.BoostImage = boost.gameObject.AddComponent<Image>();
		boost.NormalColor = boost.FaintColor = boost.AcquiredColor = Color.white;
		boost.BoostInappButton = Obj("BoostInappButton", boost.transform);
		HealthPickUpAndRiviveAnim health = Obj("Health", play.transform).AddComponent<HealthPickUpAndRiviveAnim>();
		health.MyImage = health.gameObject.AddComponent<Image>();
		health.NormalColor = health.FaintColor = Color.white;
		ImageEffectsHandler effects = Obj("Effects", play.transform).AddComponent<ImageEffectsHandler>();
		effects.SlowEffect = slow;
		effects.BlurrEffect = blur;
	}

	// The lap counter with its text and cues. The line stands 7 units on from waypoint 0 towards waypoint 1: a
	// runner comes within its 7 units as it passes waypoint 0, so its lap and its mover's currentPoint turn over
	// together.
	static LapCountManagerCS LapLine(Runner h, Vector3[] track, GameObject play)
	{
		LapCountManagerCS laps = Obj("LapLine").AddComponent<LapCountManagerCS>();
		// With this track, waypoint 1 is about (1.02, 0, 7.76), 7.83 units from waypoint 0. So the
		// line stands at about (0.91, 0, 6.94), just short of waypoint 1.
		laps.transform.position = track[0] + (track[1] - track[0]).normalized * 7f;
		laps.PlayerCar = h.ai.transform;
		laps.LApTExt = Label("LapText", play.transform);
		laps.MCAPCS = h.cam;
		Fill(laps);
		// This and the next line need Fill above, since Fill is what gives LapCompleteAudio and
		// FinalLapAudio the objects these timers go on.
		laps.LapCompleteAudio.AddComponent<DisableMeAfterTime2>().DisableTime = 1.5f;
		laps.FinalLapAudio.AddComponent<DisableMeAfterTime2>().DisableTime = 1.5f;
		return laps;
	}

	// An opponent runs the track's centre line; its body and shadow stand on its lane.
	static Opponent_AI_New Opponent(string name, Vector3[] track, int lane, float speed, Transform lapLine, out iMove mover)
	{
		GameObject root = Obj(name);
		// mover is assigned first, so the caller's out field (Opp1Mover or Opp2Mover) holds this
		// opponent's iMove.
		mover = root.AddComponent<iMove>();
		mover.waypoints = track;
		mover.speed = speed;
		Opponent_AI_New ai = root.AddComponent<Opponent_AI_New>();
		ai.MyLane = lane;
		ai.LapLine = lapLine;
		root.AddComponent<AudioSource>();
		GameObject body = Obj("Body", root.transform);
		// The body is offset by lane × 14 along local x: lane -1 puts it at -14, lane 1 at 14, and
		// lane 0 on the centre line itself.
		body.transform.localPosition = new Vector3(lane * 14f, 0, 0);
		body.AddComponent<Collider>();
		body.AddComponent<OpponentCrashManager>();
		GameObject rider = Obj("Rider", body.transform);
		rider.AddComponent<Animation>();
		OpponentAnimationController anim = rider.AddComponent<OpponentAnimationController>();
		anim.OppImove = mover;
		anim.RunningAnimationName = "Run";
		anim.JumpAnimationName = "Jump";
		Obj("Wheel", body.transform).AddComponent<opp_wheel_rotator>();
		GameObject shadow = Obj("Shadow", root.transform);
		shadow.AddComponent<MeshRenderer>();
		FreezeMyPosition freeze = shadow.AddComponent<FreezeMyPosition>();
		freeze.OAI = ai;
		freeze.Car1 = body;
		freeze.CarRend1 = Obj("Renderer1", body.transform);
		freeze.CarRend2 = Obj("Renderer2", body.transform);
		return ai;
	}

	// Six rods tagged "Hurdle" (the first three with rigid bodies) and, seventh, the jump zone.
	static GameObject Hurdle(Vector3 at, GameObject replacement)
	{
		GameObject hurdle = Obj("Hurdle");
		hurdle.transform.position = at;
		// RodForceApplier sits on the rods' parent, which is where CollisionDetectorCS looks for
		// it, through a hit rod's transform.parent.
		RodForceApplier rods = hurdle.AddComponent<RodForceApplier>();
		rods.HurdlePrefab = replacement;
		rods.InstantiateCloneOnHit = replacement != null;
		rods.is_Enable_Next = true;
		// Program.Hurdle tells a standing hurdle by the tag of child 0. It touches child 0 for a
		// hit and child 6 for a clear, so the rods must be made before the zone.
		for (int i = 0; i < 6; i++)
		{
			GameObject rod = Obj("Rod" + i, hurdle.transform);
			rod.tag = "Hurdle";
			rod.AddComponent<Collider>();
			if (i < 3) { rod.AddComponent<Rigidbody>(); }
		}
		GameObject zone = Obj("JumpZone", hurdle.transform);
		zone.AddComponent<Collider>();
		zone.AddComponent<ExcellentJumpManager>();
		return hurdle;
	}

	/// <summary>
	/// The tutorial has the same camera, horse and lap line as a race, but no opponents, fuel bar
	/// or hurdles. Its lap counter is given TutorialManagerNew rather than a game manager.
	/// </summary>
	static void Tutorial()
	{
		Vector3[] track = Track();
		Runner h = CameraAndHorse(track);
		TutorialManagerNew tmn = Obj("TutorialManager").AddComponent<TutorialManagerNew>();
		tmn.PlayScreenObjects = Obj("PlayScreen");
		LapLine(h, track, tmn.PlayScreenObjects).TMN = tmn;
		tmn.LoadingObjects = Obj("Loading", null, false);
		tmn.LoadingText = Label("LoadingText", tmn.LoadingObjects.transform);
		// Fill comes after PlayScreenObjects and LoadingObjects are set, so it leaves them in
		// place.
		Fill(tmn);
		SwipeCS_Tutorial swipe = Obj("Swipe").AddComponent<SwipeCS_Tutorial>();
		swipe.swape_distt = 20;
		swipe.MCAPCS = h.cam;
		swipe.PCAICS = h.ai;
		swipe.TMN = tmn;
		Fill(swipe);
		tmn.SCST = swipe;
		h.ai.SwiperT = swipe;
	}

	static void LevelSelection()
	{
		GameObject camera = Obj("MainCamera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		LevelSelectionManagerNew lsm = Obj("LevelSelection").AddComponent<LevelSelectionManagerNew>();
		lsm.ScrollView = Obj("ScrollView").AddComponent<ScrollRect>();
		GameObject content = new GameObject("Content", typeof(RectTransform));
		content.transform.parent = lsm.ScrollView.transform;
		lsm.ScrollView.content = (RectTransform)content.transform;
		for (int n = 1; n <= 6; n++)
		{
			GameObject mission = Obj("Mission" + n, content.transform);
			// Mission1 gets no lock script. Missions 2 to 6 each get one, with the pref key
			// IS_LEVEL2_LOCKED through IS_LEVEL6_LOCKED.
			if (n == 1) { continue; }
			LevelButtonLockUIManager lockUI = mission.AddComponent<LevelButtonLockUIManager>();
			lockUI.PrefString = "IS_LEVEL" + n + "_LOCKED";
			lockUI.LockObject = Obj("Lock", mission.transform);
		}
		lsm.MissionObjects = new GameObject("Missions", typeof(RectTransform));
		lsm.SM = Obj("ScrollBar").AddComponent<ScrollManager>();
		lsm.SM.SB = lsm.SM.gameObject.AddComponent<Scrollbar>();
		lsm.NextButton = Obj("NextButton");
		lsm.LoadingObjects = Obj("Loading", null, false);
		lsm.LoadingText = Label("LoadingText", lsm.LoadingObjects.transform);
		Fill(lsm);
	}

	static void ModeSelection()
	{
		// Only the manager and its loading label are real here; Fill gives each of the manager's
		// other GameObject fields a hidden placeholder.
		ModeSelectionManager msm = Obj("ModeSelection").AddComponent<ModeSelectionManager>();
		msm.LoadingObjects = Obj("Loading", null, false);
		msm.LoadingText = Label("LoadingText", msm.LoadingObjects.transform);
		Fill(msm);
	}
}
