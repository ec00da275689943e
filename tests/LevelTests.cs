/*
 * Plays levels through host commands and checks the rules they show: the train and intro picked
 * from saved choices, door and boarding timing, throttle, brake and reverse, the shared audio
 * source, station stops ending the level, pause and scene changes, pop-up notes, the XP floor, pay
 * and unlocking, and the result buttons. StopAtFirstStation and FinishLevel chain DriveTo, Reboard
 * and waits into the runs that several tests share. Some tests set PlayerPrefs before a scene
 * loads, because the asserted train, level and money follow from those values.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Play {
	/// <summary>
	/// Driving to 180 and then braking for 4 s must stop the train where the first station counts
	/// it. The stations test expects FinishedStations to read 1 right after this.
	/// </summary>
	static void StopAtFirstStation () {
		DriveTo (180, 0.5f);
		Do ("click GameManager Brake true", "wait 4");
	}

	/// <summary>
	/// The 3 s wait is enough for the door button to show again. The final 5 s covers the 2 s the
	/// stations test needs for LevelCompleted plus the 3 s before the Result scene loads.
	/// </summary>
	static void FinishLevel () {
		StopAtFirstStation ();
		Do ("wait 3");
		Reboard ();
		DriveTo (399);
		Do ("wait 5");
	}

	[Fact]
	public void TheLevelStartsWithTheSelectedTrainAndTheStartAnimation () {
		PlayerPrefs.SetString ("TrainUnlocked3", "true");
		PlayerPrefs.SetInt ("SelectedTrain", 3);
		PlayerPrefs.SetInt ("SelectedLevel", 1);
		Do ("scene Level1");
		Assert.True (Shown ("Train3") && Shown ("GameStartAnim") && Shown ("ActionCam"));
		Assert.False (Shown ("Train1") || Shown ("Train2") || Shown ("Controls") || Shown ("DoorOpenButton"));
		Assert.Equal ("0", Text ("XP"));
		// At 3.1 s the door controls are up and time is frozen at scale 0 until the doors are
		// opened.
		Do ("wait 3.1");
		Assert.True (Shown ("DoorOpenButton") && Shown ("DoorOpenHelp"));
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void BoardingWalksPassengersInAndStartsTheControlsAfterTheDoorsClose () {
		PlayerPrefs.SetInt ("SelectedLevel", 3);
		PlayerPrefs.SetInt ("SelectedTrain", 1);
		Do ("scene Level3", "wait 3", "click GameManager OpenDoors");
		Assert.Contains ("Open", Find ("Engine1").GetComponent<Animator> ().Triggers);
		Assert.Equal (1, Find ("Body").GetComponent<Animator> ().GetInteger ("CurAnim"));
		// Together with the 0.2 s wait below, this pins the close button's appearance to between
		// 3.9 and 4.1 s after OpenDoors.
		Do ("wait 3.9");
		Assert.False (Shown ("DoorCloseButton"));
		Do ("wait 0.2");
		Assert.True (Shown ("DoorCloseButton"));
		// The same bracketing is used here: the controls must be hidden 0.7 s after CloseDoors and
		// shown by 0.9 s.
		Do ("wait 3", "click GameManager CloseDoors", "wait 0.7");
		Assert.Contains ("Close", Find ("Engine1").GetComponent<Animator> ().Triggers);
		Assert.False (Shown ("Controls") || Shown ("Body"));
		Do ("wait 0.2");
		Assert.True (Shown ("Controls") && Shown ("OrbitCam"));
		Assert.False (Shown ("ActionCam") || GameManager.instance.Braking);
	}

	[Fact]
	public void TheThrottleDrivesTheBrakeSlowsAndReverseGoesBack () {
		Board (3);
		Do ("slider AccelSlider 1", "wait 3");
		Assert.True (Lead.transform.position.z > 35);
		Assert.Equal (GameManager.instance.TrainSpeed.ToString (), Text ("Speed"));
		Assert.True (GameManager.instance.TrainSpeed > 30);
		// The distance text is the remaining way to the end at about 399 to 402. For example, at z
		// 40 it must read between 359 and 362.
		Assert.InRange (int.Parse (Text ("Distance")), 399 - Lead.transform.position.z, 402 - Lead.transform.position.z);
		Do ("click GameManager Brake true", "wait 1");
		Assert.True (GameManager.instance.AccelSlider.value < 0.05f);
		int braked = GameManager.instance.TrainSpeed;
		Do ("wait 1");
		Assert.True (GameManager.instance.TrainSpeed < braked);
		Do ("wait 10", "click GameManager Brake false", "click GameManager ToggeleReverse", "slider AccelSlider 0.8", "wait 0.1");
		// With reverse on, a slider of 0.8 must give Accel 0.4 to three decimals, which is half
		// the slider. The lead car then has to lose more than 1 in z over 2 s.
		Assert.Equal (0.4f, GameManager.instance.trainController.Accel, 3);
		float z = Lead.transform.position.z;
		Do ("wait 2");
		Assert.True (Lead.transform.position.z < z - 1);
	}

	[Fact]
	public void HornBellAndBrakePlayOnTheOneSource () {
		Board (3);
		AudioSource source = Find ("GameManager").GetComponent<AudioSource> ();
		Do ("click GameManager HornButton true");
		// Horn, bell and brake all swap the clip on GameManager's single AudioSource. The horn and
		// the bell loop, the brake plays once, and switching a sound off stops the source.
		Assert.True (source.isPlaying && source.loop && source.clip.name == "Horn" && GameManager.instance.HornOn);
		Do ("click GameManager bellbutton true");
		Assert.Equal ("Bell", source.clip.name);
		Do ("click GameManager bellbutton false");
		Assert.False (source.isPlaying);
		Do ("click GameManager BrakeSound true");
		Assert.True (source.isPlaying && !source.loop && source.clip.name == "Brake");
		Do ("click GameManager BrakeSound false");
		Assert.False (source.isPlaying);
	}

	[Fact]
	public void StationsPickUpPassengersThenEndTheLevel () {
		Board (3);
		DriveTo (250);
		Assert.Equal (0, GameManager.instance.FinishedStations);
		// Passing 250 without stopping must not count a station. The run is then started afresh so
		// the stop can be tested from boarding.
		Host.Start ();
		Board (3);
		StopAtFirstStation ();
		Assert.Equal (1, GameManager.instance.FinishedStations);
		Assert.True (Shown ("PickupAnim") && Shown ("Body"));
		Assert.Equal (0, Find ("Body").GetComponent<Animator> ().GetInteger ("CurAnim"));
		Do ("wait 3");
		Assert.True (Shown ("DoorOpenButton"));
		Reboard ();
		DriveTo (399);
		Do ("wait 2");
		Assert.True (GameManager.instance.LevelCompleted && Shown ("DropAnim"));
		// The Engine1 doors must have been opened three times over the whole run.
		Assert.Equal (3, Find ("Engine1").GetComponent<Animator> ().Triggers.FindAll (t => t == "Open").Count);
		Do ("wait 3");
		Assert.Equal ("Result", Application.loadedLevelName);
		Assert.True (Shown ("LCPanel"));
	}

	[Fact]
	public void PauseRestartAndHome () {
		Board (3);
		Do ("click GameManager PauseGame true");
		Assert.True (Shown ("PausePanel"));
		Assert.Equal (0, Time.timeScale);
		Do ("click GameManager PauseGame false");
		Assert.Equal (1, Time.timeScale);
		Do ("click GameManager PauseGame true", "click GameManager Restart");
		Assert.Equal ("Level3", Application.loadedLevelName);
		Assert.Equal (1, Time.timeScale);
		Do ("click GameManager Home");
		Assert.Equal ("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void OnePopUpNoteAtATime () {
		Board (3);
		Do ("click GameManager HornButton true");
		GameManager.instance.ShowtextPop ("first", true);
		Do ("wait 1");
		// The second note replaces the first at once and turns red for false. It must still read
		// "second" 1.5 s later and be gone 0.6 s after that.
		GameManager.instance.ShowtextPop ("second", false);
		Assert.Equal (Color.red, GameManager.instance.NoteTextPop.color);
		Do ("wait 1.5");
		Assert.Equal ("second", Text ("Note"));
		Do ("wait 0.6");
		Assert.False (Shown ("Note"));
	}

	[Fact]
	public void XPNeverFallsBelowZero () {
		Board (3);
		GameManager.instance.AddXP (30);
		// Adding 30 and then -50 would give -20, but the shown XP must be clamped at 0.
		GameManager.instance.AddXP (-50);
		Assert.Equal ("0", Text ("XP"));
	}

	[Fact]
	public void ACompletedLevelPaysAndUnlocksTheNext () {
		PlayerPrefs.SetInt ("TotalMoney", 100);
		Board (3);
		FinishLevel ();
		// The 100 set beforehand plus the 1000 reward gives 1100, and finishing level 3 must raise
		// LevelsUnlocked to 4.
		Assert.Equal (1100, PlayerPrefs.GetInt ("TotalMoney"));
		Assert.Equal (4, PlayerPrefs.GetInt ("LevelsUnlocked"));
		Assert.Equal ("1000", Text ("Reward"));
		Assert.Equal ("1100", Text ("Coins"));
		Assert.Equal ("Old Quarry", Text ("Destination"));
		Assert.Equal (int.Parse (Text ("OnTimeXP")) + int.Parse (Text ("RulesXP")) + GameManager.instance.LevelXP, int.Parse (Text ("TotalXP")));
	}

	[Fact]
	public void ReplayingAnEarlierLevelUnlocksNothing () {
		Board (3);
		PlayerPrefs.SetInt ("SelectedLevel", 2);
		Do ("scene Level2", "wait 3.2", "click GameManager OpenDoors", "wait 4.1", "click GameManager CloseDoors", "wait 1");
		// Marking the level complete directly and calling LevelComplete skips driving level 2.
		// LevelsUnlocked must then stay at 3.
		GameManager.instance.LevelCompleted = true;
		Do ("click GameManager LevelComplete");
		Assert.Equal (3, PlayerPrefs.GetInt ("LevelsUnlocked"));
	}

	[Fact]
	public void AFailedLevelShowsTheFailPanel () {
		PlayerPrefs.SetInt ("TotalMoney", 100);
		Board (2);
		Do ("click GameManager LevelFail", "wait 0.1");
		Assert.True (Shown ("LFPanel"));
		Assert.False (Shown ("LCPanel"));
		Assert.Equal ("100", Text ("LFCoins"));
		// The coins stay at the 100 set before, while the fail panel shows 750 as the level-2
		// reward.
		Assert.Equal ("750", Text ("LFReward"));
	}

	[Fact]
	public void ResultButtonsOpenTheMenu () {
		Board (2);
		Do ("click GameManager LevelFail", "click Results Retry", "wait 0.1");
		Assert.True (Shown ("LevelSelection"));
		Do ("scene Result", "click Results Home", "wait 0.1");
		Assert.True (Shown ("MainMenu"));
		Do ("scene Result", "click Results MoreGames", "click Results Next", "wait 0.1");
		Assert.True (Shown ("LevelSelection"));
		// MoreGames writes a note to the captured log when no social service is signed in.
		Assert.Contains ("more games: no service is signed in", log.ToString ());
	}
}
