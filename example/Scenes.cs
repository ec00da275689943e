/*
 * Builds each scene by creating its GameObjects in code and filling the script fields. Engine.Load
 * calls it through Engine.Build while Engine.Loading is set, so no script wakes until the whole
 * scene exists and every field is in place. Make is the base helper, and UI, Label, Camera and
 * Trigger build on it by adding components, activity and tags. Every level shares one layout:
 * eight linked tracks, a junction with a branch, two stations, trackside triggers, an AI train
 * crossing and five player trains, of which only the selected one gets cameras.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Examples;
using TouchControlsKit;
using UnityEngine;
using UnityEngine.UI;
using ZenFulcrum.Track;

/// <summary>
/// Builds each scene in code as its .unity file would hold it: only what the scripts look up, with
/// blank art. Every level is the same route ("Level1" and up).
/// </summary>
public static class Scenes {
	/// <summary>
	/// The number of level scenes and of level buttons; Host registers the scene names Level1 to
	/// Level5 from it.
	/// </summary>
	public const int Levels = 5;

	public static void Build (string scene) {
		switch (scene) {
		case "Menu":
			BuildMenu ();
			break;
		case "Loading":
			Make ("Loading", null, typeof (Loading));
			break;
		case "Result":
			BuildResult ();
			break;
		case "TwoD":
			BuildTwoD ();
			break;
		default:
			// Any other name is read as "Level" plus a number: "Level3" gives Substring (5) = "3"
			// and so BuildLevel (3). A name shorter than five characters, or with no number after
			// the prefix, throws.
			BuildLevel (int.Parse (scene.Substring ("Level".Length)));
			break;
		}
	}

	// An object under parent (an object or a component of one), with the given components.
	static GameObject Make (string name, object parent, params Type[] components) {
		GameObject go = new GameObject (name, components);
		// A GameObject parent is used as it is, and a Component parent stands for its own
		// GameObject; null or any other value leaves a root object. For example, Make ("Track1",
		// tracks, ...) puts the track under the TrackManager's object.
		go.transform.SetParent ((parent as GameObject)?.transform ?? (parent as Component)?.transform);
		return go;
	}

	// The same, placed at a world position.
	static GameObject Make (string name, object parent, Vector3 position, params Type[] components) {
		GameObject go = Make (name, parent, components);
		// Set after parenting, so the value is a world position, which the Transform turns into a
		// local one under the parent.
		go.transform.position = position;
		return go;
	}

	// A UI element; hidden ones start inactive.
	static GameObject UI (string name, object parent, bool active = true, params Type[] components) {
		// Adding RectTransform to the list makes the GameObject create a RectTransform as its
		// transform, and that is how Host.Show tells UI objects from the rest.
		GameObject go = Make (name, parent, components.Append (typeof (RectTransform)).ToArray ());
		// While the scene is loading no script is woken in either case; an object made inactive
		// here stays asleep until something activates it.
		go.SetActive (active);
		return go;
	}

	static Text Label (string name, object parent, string text = "") {
		// Labels are always created active; callers hide them afterwards where needed, as with the
		// note label in the level.
		Text label = UI (name, parent, true, typeof (Text)).GetComponent<Text> ();
		label.text = text;
		return label;
	}

	static GameObject Hidden (GameObject go) {
		go.SetActive (false);
		return go;
	}

	static GameObject Camera (string name, object parent, Vector3 position) {
		GameObject camera = Make (name, parent, position, typeof (UnityEngine.Camera));
		// Every camera built here gets this tag, the hidden action camera included.
		camera.tag = "MainCamera";
		return camera;
	}

	// A trigger box where the route passes, with the given components.
	static GameObject Trigger (string name, Vector3 position, Vector3 size, string tag, params Type[] components) {
		// The BoxCollider is appended so that every trigger has one; it is made a trigger and
		// sized once the object exists.
		GameObject go = Make (name, null, position, components.Append (typeof (BoxCollider)).ToArray ());
		go.tag = tag;
		go.GetComponent<BoxCollider> ().isTrigger = true;
		go.GetComponent<BoxCollider> ().size = size;
		return go;
	}

	/// <summary>
	/// Shorthand for an untagged 10 by 10 by 2 box centred on the route at the given z.
	/// </summary>
	static GameObject Trigger (string name, float z, params Type[] components) => Trigger (name, new Vector3 (0, 0, z), new Vector3 (10, 10, 2), "Untagged", components);

	static void BuildMenu () {
		// The AdManager keeps itself across loads in its Awake, so on a later visit to Menu the
		// existing one is found and none is added; Host.Start clears the instance for a fresh
		// launch. On the first build instance is still null, because Awake runs only after the
		// build.
		if (!AdManager.instance) {
			Make ("AdManager", null, typeof (AdManager));
		}
		GameObject canvas = UI ("Canvas", null);
		GameObject main = UI ("MainMenu", canvas);
		Settings settings = UI ("Settings", main, true, typeof (Settings)).GetComponent<Settings> ();
		settings.MusicSlider = UI ("MusicSlider", settings, true, typeof (Slider)).GetComponent<Slider> ();
		settings.SoundSlider = UI ("SoundSlider", settings, true, typeof (Slider)).GetComponent<Slider> ();
		settings.SoundButn = UI ("SoundButton", settings, true, typeof (Image)).GetComponent<Image> ();
		// Two sprites, named off and on in that order.
		settings.SoundSprites = new[] { new Sprite { name = "SoundOff" }, new Sprite { name = "SoundOn" } };

		MenuManager menu = Make ("MenuManager", null, typeof (MenuManager)).GetComponent<MenuManager> ();
		menu.MoneyAvail = Label ("Money", main);
		GameObject levels = UI ("LevelSelection", canvas);
		menu.MoneyAvail1 = Label ("LevelMoney", levels);
		// One empty button object per level, named Level1Button and up, under the level selection.
		for (int level = 1; level <= Levels; level++) {
			UI ("Level" + level + "Button", levels);
		}
		// Train selection starts inactive, so its TrainSelection script is neither awoken nor
		// enabled until the menu shows it.
		GameObject trains = UI ("TrainSelection", canvas, false, typeof (TrainSelection));
		// The Menu enum indexes this order: MainMenu is 0 and LevelSelection 1, then the train
		// selection is 2 and the shop 3.
		menu.AllMenus = new[] { main, levels, trains, UI ("Shop", canvas) };
		menu.mainCamera = Camera ("Main Camera", null, new Vector3 (0, 10, -30));
		menu.menuCameraPos = Make ("MenuCameraPos", null, new Vector3 (0, 3, -12)).transform;
		menu.menuCameraPos.rotation = Quaternion.Euler (10, 20, 0);
		// The train selection camera pose is the same transform as the menu's.
		menu.trainSelectinCameraPos = menu.menuCameraPos;
		menu.menuTrain = Make ("MenuTrain", null);
		// Hidden, so the five selection trains made under it are inactive along with it.
		menu.selectionTrains = Hidden (Make ("SelectionTrains", null));

		TrainSelection selection = trains.GetComponent<TrainSelection> ();
		// One price per train, in the order of AllCars, and the first train is free.
		selection.TrainPrices = new[] { 0, 500, 1000, 2000, 4000 };
		// For i from 1 to 5 the train stands at x = 20 i, and its camera pose stands at the same
		// x, 3 up and 10 back: SelectionTrain1 at x 20, with CamPos1 at (20, 3, -10).
		selection.AllCars = Enumerable.Range (1, 5).Select (i => Make ("SelectionTrain" + i, menu.selectionTrains, new Vector3 (i * 20, 0, 0))).ToArray ();
		selection.AllSpecs = Enumerable.Range (1, 5).Select (i => UI ("Train" + i + "Specs", trains)).ToArray ();
		selection.allCamPoses = Enumerable.Range (1, 5).Select (i => Make ("CamPos" + i, null, new Vector3 (i * 20, 3, -10)).transform).ToArray ();
		foreach (Transform pose in selection.allCamPoses) {
			pose.rotation = Quaternion.Euler (15, 0, 0);
		}
		selection.PricePatch = UI ("PricePatch", trains);
		selection.PriceText = Label ("Price", selection.PricePatch);
		selection.MoneyAvail = Label ("TrainMoney", trains);
		selection.BuyButton = UI ("BuyButton", trains);
		selection.PlayButton = UI ("PlayButton", trains);
		selection.Lock = UI ("Lock", trains);
		selection.Fshare = UI ("ShareButton", trains);
		selection.RopeObj = Make ("Rope", null);
	}

	static void BuildResult () {
		Results results = Make ("Results", null, typeof (Results)).GetComponent<Results> ();
		GameObject canvas = UI ("Canvas", null);
		results.PlayerName = Label ("PlayerName", canvas);
		// Both result panels start hidden; the labels built inside them stay inactive until a
		// panel is shown.
		results.LCPanel = UI ("LCPanel", canvas, false);
		results.LFPanel = UI ("LFPanel", canvas, false);
		// Each of these parallel arrays holds five entries, and each destination is the next
		// entry's departure, with Summit after Harbour.
		results.RewardMoney = new[] { 500, 750, 1000, 1500, 2000 };
		results.Departure = new[] { "Westgate", "Mill Lane", "Riverside", "Old Quarry", "Harbour" };
		results.Arrival = new[] { "08:10", "09:25", "11:40", "13:05", "15:30" };
		results.alldestination = new[] { "Mill Lane", "Riverside", "Old Quarry", "Harbour", "Summit" };
		results.OnTimeXPText = Label ("OnTimeXP", results.LCPanel);
		results.RulesXPText = Label ("RulesXP", results.LCPanel);
		results.TotalXPText = Label ("TotalXP", results.LCPanel);
		results.LC_LevelXpText = Label ("LevelXP", results.LCPanel);
		results.LC_RewardText = Label ("Reward", results.LCPanel);
		results.LC_TotalCoinsText = Label ("Coins", results.LCPanel);
		results.DistanceText = Label ("Distance", results.LCPanel);
		results.Departure1 = Label ("Departure", results.LCPanel);
		results.Arrival1 = Label ("Arrival", results.LCPanel);
		results.lcdestination = Label ("Destination", results.LCPanel);
		results.Departure2 = Label ("TicketDeparture", results.LCPanel);
		results.Arrival2 = Label ("TicketArrival", results.LCPanel);
		results.LF_RewardText = Label ("LFReward", results.LFPanel);
		results.LF_TotalCoinsText = Label ("LFCoins", results.LFPanel);
		results.LF_DistanceText = Label ("LFDistance", results.LFPanel);
		results.lfdestination = Label ("LFDestination", results.LFPanel);
	}

	static void BuildTwoD () {
		GameObject player = Make ("Player", null, typeof (Animator), typeof (TwoDPlayerControl));
		TwoDGun gun = Make ("Gun", player, new Vector3 (1, 0, 0), typeof (TwoDGun)).GetComponent<TwoDGun> ();
		// The rocket is a prefab: an asset outside the running scene.
		GameObject rocket = Make ("Rocket", null, typeof (Rigidbody2D), typeof (rocketLifetime));
		// Taken out of the object list so it is not part of the scene: GameObject.Find, frames and
		// scene unloading all pass it by, and Instantiate clones it into a new active object.
		Engine.Objects.Remove (rocket);
		// The gun holds the rocket's Rigidbody2D, so instantiating that field returns the matching
		// component of the clone.
		gun.rocket = rocket.GetComponent<Rigidbody2D> ();
	}

	// The route runs north (+z) on tracks 1 to 8 of 50 m; a junction on track 7 leads left on to the
	// last station or right to a barricade; an AI train crosses the route at z 150.
	static void BuildLevel (int level) {
		GameManager game = Make ("GameManager", null, typeof (AudioSource), typeof (GameManager)).GetComponent<GameManager> ();
		TrackManager tracks = Make ("TrackManager", null, typeof (TrackManager)).GetComponent<TrackManager> ();
		// Eight tracks 50 m apart, from Track1 at z 0 to Track8 at z 350, each linked both ways to
		// the one before it.
		tracks.GameTracks = new List<Track> ();
		for (int i = 1; i <= 8; i++) {
			Track track = Make ("Track" + i, tracks, new Vector3 (0, 0, (i - 1) * 50), typeof (Track)).GetComponent<Track> ();
			track.TrackIndex = i;
			if (i > 1) {
				// GameTracks is 0-based, so index i - 2 is the previous track: Track3 gets
				// GameTracks[1], which is Track2.
				track.PrevTrack = tracks.GameTracks[i - 2];
				track.PrevTrack.NextTrack = track;
			}
			tracks.GameTracks.Add (track);
		}
		// The right branch starts where Track8 starts, at z 350, but is turned 30 degrees about y.
		// It gets index -1 rather than a route number and is listed as an extra player track.
		Track right = Make ("RightBranch", tracks, new Vector3 (0, 0, 350), typeof (Track)).GetComponent<Track> ();
		right.transform.rotation = Quaternion.Euler (0, 30, 0);
		right.TrackIndex = -1;
		tracks.ExtraPlayerTracks = new List<Track> { right };
		// Track8 and the right branch, the two ways out of the junction, are the only tracks given
		// trigger colliders.
		foreach (Track branch in new[] { tracks.GameTracks[7], right }) {
			branch.gameObject.AddComponent<MeshCollider> ().isTrigger = true;
		}
		// A 50 m deep box centred at z 325 covers z 300 to 350, which is all of Track7, the entry
		// track.
		TurnTrigger turn = Trigger ("Junction", new Vector3 (0, 0, 325), new Vector3 (10, 10, 50), "Untagged", typeof (TurnTrigger)).GetComponent<TurnTrigger> ();
		turn.EntryTrack = tracks.GameTracks[6];
		turn.LeftTrack = tracks.GameTracks[7];
		turn.RightTrack = right;
		turn.DefaultLeft = true;
		// The barricade stands halfway along the right branch. Its 210 degrees is the branch's 30
		// plus 180, which turns it to face back along the branch.
		GameObject barricade = Make ("Barricade", null, right.PointAt (0.5f), typeof (BoxCollider));
		barricade.tag = "Barricade";
		barricade.transform.rotation = Quaternion.Euler (0, 210, 0);
		barricade.GetComponent<BoxCollider> ().size = new Vector3 (4, 4, 2);

		// The canvas carries a Canvas component because the turn slider keeps a reference to it.
		GameObject canvas = UI ("Canvas", null, true, typeof (Canvas));
		GameObject controls = UI ("Controls", canvas);
		game.UIControlls = controls;
		game.AccelSlider = UI ("AccelSlider", controls, true, typeof (Slider)).GetComponent<Slider> ();
		game.SpeedText = Label ("Speed", controls);
		game.DistanceText = Label ("Distance", controls);
		game.SpeedLimitText = Label ("SpeedLimit", controls, "60");
		// These buttons have no script: they appear in Host.Show's list, and a click on one finds
		// no method to call.
		foreach (string button in new[] { "HornButton", "BellButton", "BrakeButton", "ReverseButton", "PauseButton", "CameraButton" }) {
			UI (button, controls);
		}
		TurnSlider slider = UI ("TurnSlider", controls, true, typeof (TurnSlider)).GetComponent<TurnSlider> ();
		// Centred at screen point (200, 100) with a size of 200 by 60, so its world corners span x
		// 100 to 300 and y 70 to 130.
		slider.transform.position = new Vector3 (200, 100, 0);
		((RectTransform)slider.transform).sizeDelta = new Vector2 (200, 60);
		slider.canvas = canvas.GetComponent<Canvas> ();
		slider.Thumb = UI ("Thumb", slider);
		// The touchpad carries both the Touch Controls Kit pad and PinchZoom; PinchZoom is pointed
		// at that pad and given a count of 2.
		PinchZoom pinch = UI ("Touchpad", controls, true, typeof (TCKTouchpad), typeof (PinchZoom)).GetComponent<PinchZoom> ();
		pinch.TouchPad = pinch.GetComponent<TCKTouchpad> ();
		pinch.count = 2;
		game.XPText = Label ("XP", canvas);
		game.NoteTextPop = Label ("Note", canvas);
		// Label makes the note active, so it is hidden after creation.
		game.NoteTextPop.gameObject.SetActive (false);
		game.DoorsButtons = new[] { UI ("DoorOpenButton", canvas, false), UI ("DoorCloseButton", canvas, false) };
		game.LifePanel = UI ("LifePanel", canvas, false);
		game.PausePanel = UI ("PausePanel", canvas, false);
		game.LeftIndicator = UI ("LeftIndicator", canvas, false);
		game.RightIndicator = UI ("RightIndicator", canvas, false);
		// Makes a hidden help hint that points to the hint shown after it, or to none.
		GameObject Help (string name, GameObject next = null) {
			GameObject help = UI (name, canvas, false, typeof (HelpObject));
			help.GetComponent<HelpObject> ().NextHelp = next;
			return help;
		}
		game.DoorOpenHelp = Help ("DoorOpenHelp");
		game.DoorCloseHelp = Help ("DoorCloseHelp");
		game.BrakeHelp = Help ("BrakeHelp");
		// The hints are built from the end of the chain, so each next hint exists before the one
		// that points to it: AccelHelp leads to HornHelp, which leads to BrakeHelp.
		game.HornHelp = Help ("HornHelp", game.BrakeHelp);
		game.AccelHelp = Help ("AccelHelp", game.HornHelp);
		game.CamRotateHelp = Help ("CamRotateHelp");
		game.PinchHelp = Help ("PinchHelp");
		game.CamHelp = Help ("CamHelp");
		game.SignalHelp = Help ("SignalHelp");
		game.LeftTurnHelp = Help ("LeftTurnHelp");
		game.BrakeHelpEnd = Help ("BrakeHelpEnd");
		game.HornZoneHelp = Help ("HornZoneHelp");
		UI ("Fade", canvas, true, typeof (Image), typeof (FadeEffect)).GetComponent<FadeEffect> ().FadeRate = 3;
		game.HornClip = new AudioClip { name = "Horn" };
		game.bellclip = new AudioClip { name = "Bell" };
		game.BrakeClip = new AudioClip { name = "Brake" };
		// Two, matching the two ParkingTrigger stations built below at z 200 and z 390.
		game.TotalStations = 2;

		game.TrainsParent = Make ("PlayerTrains", null);
		// Only the train whose number from 1 to 5 equals this value gets cameras, so any other
		// stored value leaves all five trains without them.
		int selected = PlayerPrefs.GetInt ("SelectedTrain");
		for (int i = 1; i <= 5; i++) {
			GameObject train = Make ("Train" + i, game.TrainsParent, typeof (TrainController));
			// The engine carries the collision box, the physics body, the door and the animator;
			// the coach is a bare cart.
			GameObject engine = Make ("Engine" + i, train, typeof (TrackCart), typeof (TrainEngine), typeof (BodyCollisions), typeof (BoxCollider), typeof (Rigidbody), typeof (Animator), typeof (Door));
			engine.GetComponent<BoxCollider> ().size = new Vector3 (4, 4, 10);
			engine.GetComponent<Door> ().Anim = engine.GetComponent<Animator> ();
			Make ("Coach" + i, train, typeof (TrackCart));
			// The carts come back in creation order, engine then coach, and are zipped with 30 and
			// 18 m. The engine sits at CurPos 30 / 50 = 0.6 along Track1, and the coach at 0.36.
			foreach ((TrackCart cart, float along) in train.GetComponentsInChildren<TrackCart> ().Zip (new[] { 30f, 18f })) {
				cart.CurrentTrack = tracks.GameTracks[0];
				cart.CurPos = along / 50;
				cart.transform.position = new Vector3 (0, 0, along);
			}
			// The passenger waits on the platform at x -6 beside the engine. Its in path runs
			// platform (x -4) then door (x -1.5), and its out path runs door then platform, back
			// to x -6.
			Passenger passenger = Make ("Passenger" + i, engine, new Vector3 (-6, 0, 30), typeof (Passenger)).GetComponent<Passenger> ();
			passenger.PathGroup = Make ("InPath", engine).transform;
			Make ("Platform", passenger.PathGroup, new Vector3 (-4, 0, 30));
			Make ("Door", passenger.PathGroup, new Vector3 (-1.5f, 0, 30));
			passenger.outPathGroup = Make ("OutPath", engine).transform;
			Make ("Door", passenger.outPathGroup, new Vector3 (-1.5f, 0, 30));
			Make ("Platform", passenger.outPathGroup, new Vector3 (-6, 0, 30));
			passenger.Child = Make ("Body", passenger, typeof (Animator));
			if (i == selected) {
				BuildCameras (game, train, engine);
			}
		}

		BuildStations ();
		BuildTrackside (level);
	}

	static void BuildCameras (GameManager game, GameObject train, GameObject engine) {
		// The three camera animators start hidden, so nothing plays them until something activates
		// their objects.
		CameraManager cameras = Make ("CameraManager", null, typeof (CameraManager)).GetComponent<CameraManager> ();
		cameras.GameStartAnim = Hidden (Make ("GameStartAnim", null, typeof (CameraPathBezierAnimator))).GetComponent<CameraPathBezierAnimator> ();
		cameras.PickupAnim = Hidden (Make ("PickupAnim", null, typeof (CameraPathBezierAnimator))).GetComponent<CameraPathBezierAnimator> ();
		cameras.DropAnim = Hidden (Make ("DropAnim", null, typeof (CameraPathBezierAnimator))).GetComponent<CameraPathBezierAnimator> ();
		cameras.ActionCam = Hidden (Camera ("ActionCam", null, new Vector3 (-20, 10, 0)));
		// The orbit camera hangs under the train rather than the engine, and target aims it at the
		// engine.
		OrbitCamera orbit = Camera ("OrbitCam", train, new Vector3 (0, 3, 20)).AddComponent<OrbitCamera> ();
		orbit.target = engine.transform;
		GameObject cab = Camera ("CabCam", engine, new Vector3 (0, 3, 34));
		cab.AddComponent<CameraShake> ();
		// The camera list runs orbit, cab, side, top; the hidden action camera is kept outside it.
		cameras.Cameras = new[] { orbit.gameObject, cab, Camera ("SideCam", engine, new Vector3 (-10, 4, 30)), Camera ("TopCam", engine, new Vector3 (0, 30, 30)) };
	}

	// The station at z 200 and the last one at z 390, with a crowd by the first.
	static void BuildStations () {
		// Each station box is 20 m deep: z 190 to 210 for the first, and z 380 to 400 for the
		// last, which ends where Track8 ends.
		Trigger ("Station2", new Vector3 (0, 0, 200), new Vector3 (10, 10, 20), "ParkingTrigger");
		Trigger ("Station3", new Vector3 (0, 0, 390), new Vector3 (10, 10, 20), "ParkingTrigger");
		// The crowd starts hidden. Two walkers, at z 190 and 200, each get their own pair of walk
		// points at z 190 and 210.
		GameObject crowd = Hidden (Make ("Crowd", null));
		for (int i = 0; i < 2; i++) {
			Patrol walker = Make ("Walker" + i, crowd, new Vector3 (-8, 0, 190 + i * 10), typeof (Animator), typeof (Patrol)).GetComponent<Patrol> ();
			walker.Pos1 = Make ("WalkFrom", crowd, new Vector3 (-8, 0, 190)).transform;
			walker.Pos2 = Make ("WalkTo", crowd, new Vector3 (-8, 0, 210)).transform;
			walker.curAnim = 1;
		}
		// The box at z 180 has enabler set; the one at z 250 leaves enabler at its default, which
		// gives the show and hide pair named here.
		CharEnabler show = Trigger ("ShowCrowd", 180, typeof (CharEnabler)).GetComponent<CharEnabler> ();
		show.CharSet = crowd;
		show.enabler = true;
		Trigger ("HideCrowd", 250, typeof (CharEnabler)).GetComponent<CharEnabler> ().CharSet = crowd;
	}

	// Speed, XP, horn and turn markers; the signal and the AI train's crossing; the tutorial hints
	// of level 1.
	static void BuildTrackside (int level) {
		// Two boxes tagged XPTrigger, at z 50 and z 80.
		Trigger ("XPTrigger", new Vector3 (0, 0, 50), new Vector3 (10, 10, 2), "XPTrigger");
		Trigger ("XPTrigger", new Vector3 (0, 0, 80), new Vector3 (10, 10, 2), "XPTrigger");
		// A speed zone at z 60 with a limit of 40; its board and board text stand 5 m to the side
		// of the route.
		SpeedZone zone = Trigger ("SpeedZone", new Vector3 (0, 0, 60), new Vector3 (10, 10, 2), "SpeedZone", typeof (SpeedZone)).GetComponent<SpeedZone> ();
		zone.Limit = 40;
		zone.Board = Make ("SpeedBoard", zone, new Vector3 (5, 0, 60));
		zone.SpeedText = Make ("SpeedBoardText", zone.Board, new Vector3 (5, 2, 60), typeof (TextMesh));
		Trigger ("HornZoneMain", new Vector3 (0, 0, 240), new Vector3 (10, 10, 20), "Untagged");
		// Turn markers around the junction at z 300 to 350: the hint at 270, the left indicator at
		// 275, the right indicator at 290, and both hidden at 360, past the fork.
		Trigger ("LeftTurnHelp", 270);
		Trigger ("LeftTurnIndicator", 275);
		Trigger ("RightTurnIndicator", 290);
		Trigger ("HideIndicators", 360);
		// Tutorial hint triggers are placed only on level 1, at the listed distances along the
		// route.
		if (level == 1) {
			foreach ((string name, float z) in new[] { ("CamerRotateHelp", 40f), ("PinchHelp", 70f), ("CamHelp", 90f), ("SignalHelp", 110f), ("HornZoneHelp", 220f), ("BrakeHelpEnd", 380f) }) {
				Trigger (name, z);
			}
		}

		// The signal stands 5 m beside the route at z 135 and starts green, with the red light
		// hidden; its XP trigger is 5 m before it, at z 130.
		Signal signal = Make ("Signal", null, new Vector3 (5, 0, 135), typeof (Animator), typeof (Signal)).GetComponent<Signal> ();
		signal.SignalGate = signal.GetComponent<Animator> ();
		signal.RedLight = Hidden (Make ("RedLight", signal));
		signal.GreenLight = Make ("GreenLight", signal);
		Trigger ("SignalXP", 130, typeof (SignalXPTrigger)).GetComponent<SignalXPTrigger> ().MySignal = signal;

		// The AI train waits west of the crossing and runs east on its own track.
		Track aiTrack = Make ("AITrack", null, new Vector3 (-100, 0, 150), typeof (Track)).GetComponent<Track> ();
		// Turned 90 degrees about y, the AI track runs along +x from x -100. With a length of 200
		// it ends at x 100 and meets the route at x 0, 100 m along.
		aiTrack.transform.rotation = Quaternion.Euler (0, 90, 0);
		aiTrack.Length = 200;
		GameObject aiTrain = Make ("AITrain", null, typeof (AITrainController));
		// The engine is placed 10 m along (CurPos 10 / 200 = 0.05) and the last coach at the
		// start, so the engine leads eastward.
		foreach ((string name, float along, Type role) in new[] { ("AIEngine", 10f, typeof (AIEngine)), ("AILastCoach", 0f, typeof (AITrainEndBoggie)) }) {
			GameObject cart = Make (name, aiTrain, typeof (TrackCart), typeof (BoxCollider), typeof (Rigidbody), role);
			cart.tag = "AITrain";
			cart.GetComponent<BoxCollider> ().size = new Vector3 (10, 4, 4);
			cart.GetComponent<TrackCart> ().CurrentTrack = aiTrack;
			cart.GetComponent<TrackCart> ().CurPos = along / 200;
		}
		// AIStart sits on the route at z 100, where the player passes it; AICrossed at x 15 and
		// AIStop at x 60 lie on the AI track past the crossing. Each box is 2 wide in x and 10
		// deep in z.
		foreach ((string name, Vector3 position, TriggerType type) in new[] { ("AIStart", new Vector3 (0, 0, 100), TriggerType.Extra), ("AICrossed", new Vector3 (15, 0, 150), TriggerType.CrosedTrigger), ("AIStop", new Vector3 (60, 0, 150), TriggerType.StopTrigger) }) {
			AITrigger trigger = Trigger (name, position, new Vector3 (2, 10, 10), "Untagged", typeof (AITrigger)).GetComponent<AITrigger> ();
			trigger.TriggerType = type;
			// Every AI trigger shares the same AI train and signal.
			trigger.AITrain = aiTrain;
			trigger.SignalObj = signal;
		}
	}
}
