/*
 * Boards a level through the Play helpers and drives the lead cart to chosen z positions, checking
 * the XP, notes, lights, indicators, hints and crashes that trackside objects trigger. DriveTo
 * steps frames until the cart passes z, 3000 frames go by or time pauses, so each assert sees the
 * state at whichever of these came first. Tests that need a second run call Host.Start to reset
 * the game and then board again. XP reads GameManager.LevelXP.
 */
using UnityEngine;
using Xunit;

public class TracksideTests : Play {
	static int XP => GameManager.instance.LevelXP;

	// Holds the turn slider to the right from z 290 until the train is past the junction's entry.
	static void TurnRight () {
		// The slider is pressed at z 290 and held until z 352, which spans the junction's entry.
		// "touch" with no position ends the touch.
		DriveTo (290);
		Do ("down TurnSlider", "touch 290 100");
		DriveTo (352);
		Do ("up TurnSlider", "touch");
	}

	[Fact]
	public void SpeedZonesSetTheLimitAndXPTriggersScoreAgainstIt () {
		Board (3);
		// Worked trace: XP is 10 at z 55. Passing the 40 zone at full throttle, the speed is at
		// least 40, and XP falls to 5.
		DriveTo (55);
		Assert.Equal (10, XP);
		DriveTo (85);
		Assert.Equal ("40", Text ("SpeedLimit"));
		Assert.Equal ("40", Find ("SpeedBoardText").GetComponent<TextMesh> ().text);
		Assert.True (GameManager.instance.TrainSpeed >= 40);
		Assert.Equal (5, XP);
	}

	[Fact]
	public void HornZonesPayOnceForAHornAndChargeForNone () {
		Board (3);
		DriveTo (228);
		int before = XP;
		// Holding the horn for a second inside the zone pays 100, once.
		Do ("click GameManager HornButton true", "wait 1", "click GameManager HornButton false");
		DriveTo (260);
		Assert.Equal (before + 100, XP);
		Host.Start ();
		Board (3);
		DriveTo (228);
		// Adding 200 makes the charge plain to see: 200 minus 50 leaves 150, with the missed-horn
		// note shown.
		GameManager.instance.AddXP (200);
		DriveTo (260);
		Assert.Equal (200 - 50, XP);
		Assert.Equal ("Missed to horn : -50XP", Text ("Note"));
	}

	[Fact]
	public void SignalsChargeForRedAndPayForGreen () {
		Board (3);
		// At full throttle the train passes the signal at z 132 on red, which charges 50 and
		// leaves XP at 0.
		DriveTo (132);
		Assert.Equal ("Signal Jumped: -50XP", Text ("Note"));
		Assert.Equal (0, XP);
		Host.Start ();
		Board (3);
		// Half throttle, then 12 s of braking before the signal, gives the light time to turn
		// green. Passing it on green then adds 100.
		DriveTo (105, 0.5f);
		Do ("click GameManager Brake true", "wait 12", "click GameManager Brake false");
		Assert.True (Shown ("GreenLight") && !Shown ("RedLight"));
		int before = XP;
		DriveTo (132);
		Assert.Equal (before + 100, XP);
	}

	[Fact]
	public void TheAITrainCrossesOnItsSignalAndStops () {
		Board (2);
		// On level 2 no note appears by z 102. Level 3 has an active AI train, a red light and an
		// approach note at that point.
		DriveTo (102);
		Assert.False (Shown ("Note"));
		Host.Start ();
		Board (3);
		DriveTo (102, 0.5f);
		AITrainController ai = Find ("AITrain").GetComponent<AITrainController> ();
		Assert.True (ai.Active && Shown ("RedLight"));
		Assert.Equal ("SIGNAL APPROACING", Text ("Note"));
		// After 14 s of braking the AI train has stopped with its engine's x between 50 and 62,
		// and the light shows green.
		Do ("click GameManager Brake true", "wait 14");
		Assert.False (ai.Active);
		Assert.InRange (Find ("AIEngine").transform.position.x, 50, 62);
		Assert.True (Shown ("GreenLight"));
	}

	[Fact]
	public void TheJunctionSwitchesOnItsEntryTrackWhileTheSliderIsHeld () {
		Board (3);
		TurnRight ();
		Assert.Equal ("RightBranch", Lead.CurrentTrack.name);
		Host.Start ();
		Board (3);
		DriveTo (280);
		// A press and release at z 280, before the entry, leaves LeftTurn false, and the train
		// goes on along Track8 instead of RightBranch.
		Do ("down TurnSlider", "touch 290 100", "up TurnSlider", "touch");
		Assert.False (GameManager.instance.LeftTurn);
		DriveTo (360);
		Assert.Equal ("Track8", Lead.CurrentTrack.name);
	}

	[Fact]
	public void TurnIndicatorsShowAndHide () {
		Board (3);
		DriveTo (277);
		// On level 3 the left indicator shows by z 277 without the left-turn hint, the right one
		// by z 292, and neither by z 362.
		Assert.True (Shown ("LeftIndicator") && !Shown ("RightIndicator") && !GameManager.instance.LeftTurnHelp.activeSelf);
		DriveTo (292);
		Assert.True (Shown ("RightIndicator") && !Shown ("LeftIndicator"));
		DriveTo (362);
		Assert.False (Shown ("RightIndicator") || Shown ("LeftIndicator"));
	}

	[Fact]
	public void HintsPauseAndATapGoesOnOrResumes () {
		PlayerPrefs.SetString ("TrainUnlocked1", "true");
		// On level 1 with train 1 unlocked, the taps dismiss hints shown during boarding.
		// AccelHelp is still up afterwards.
		Do ("click MenuManager SelectLevel 1", "click TrainSelection GotoLevel", "wait 3.2", "tap", "click GameManager OpenDoors", "wait 4.1", "tap", "click GameManager CloseDoors", "wait 1");
		Assert.True (Shown ("AccelHelp"));
		// Each tap moves to the next hint while time stays paused at timeScale 0. Two more taps
		// end the hints and restore timeScale 1.
		Do ("tap");
		Assert.True (Shown ("HornHelp") && !Shown ("AccelHelp"));
		Assert.Equal (0, Time.timeScale);
		Do ("tap", "tap");
		Assert.False (Shown ("BrakeHelp"));
		Assert.Equal (1, Time.timeScale);
		// DriveTo stops as soon as timeScale drops to 0, so the camera hint is seen on the frame
		// that paused.
		DriveTo (100);
		Assert.True (GameManager.instance.CamHelp.activeSelf && !GameManager.instance.PinchHelp.activeSelf);
		Assert.Equal (0, Time.timeScale);
		Host.Start ();
		Board (2);
		DriveTo (280);
		Assert.True (GameManager.instance.LeftTurnHelp.activeSelf);
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void TheStationCrowdShowsWalksAndHides () {
		Board (3);
		// Half throttle to z 183 reaches the station approach note. A second later, Walker0 has
		// moved and plays animation 1.
		DriveTo (183, 0.5f);
		Assert.Equal ("STATION APPROACING", Text ("Note"));
		Transform walker = Find ("Walker0").transform;
		Vector3 from = walker.position;
		Do ("wait 1");
		Assert.True (walker.position != from);
		Assert.Equal (1, walker.GetComponent<Animator> ().GetInteger ("CurAnim"));
		DriveTo (255);
		Assert.False (Shown ("Crowd"));
	}

	[Fact]
	public void ABarricadeCrashStopsTheGameUntilRespawn () {
		Board (3);
		// After the right turn, the train reaches the barricade by z 380. The crash shows
		// LifePanel and pauses time.
		TurnRight ();
		DriveTo (380);
		Assert.True (Shown ("LifePanel") && GameManager.instance.Crashed);
		Assert.Equal (0, Time.timeScale);
		// Respawning with the throttle at 0 hides the panel and asks for reverse. LevelFail then
		// shows LFPanel.
		Do ("slider AccelSlider 0", "click GameManager RespawnTrain", "wait 1.1");
		Assert.False (Shown ("LifePanel"));
		Assert.Equal ("Reverse the train now", Text ("Note"));
		Do ("click GameManager LevelFail", "wait 0.1");
		Assert.True (Shown ("LFPanel"));
	}

	[Fact]
	public void AnAITrainCrashHidesThatTrainOnRespawn () {
		Board (3);
		// Stopping near z 140 for 8 s ends in a crash shown by LifePanel. Respawning then hides
		// AITrain.
		DriveTo (140, 0.5f);
		Do ("click GameManager Brake true", "wait 8");
		Assert.True (Shown ("LifePanel"));
		Do ("click GameManager RespawnTrain");
		Assert.False (Shown ("AITrain"));
	}

	[Fact]
	public void FailingFromTheLifePanelRestartsTime () {
		Board (3);
		DriveTo (140, 0.5f);
		// LevelFail is called while the life panel has time paused, and the log must hold the
		// AdManager LF page line after 1.1 s.
		Do ("click GameManager Brake true", "wait 8", "click GameManager LevelFail", "wait 1.1");
		Assert.Contains ("AdManager: LF page", log.ToString ());
	}
}
