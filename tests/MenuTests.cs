/*
 * Drives the menu scenes through Host commands and checks which panels are shown, what PlayerPrefs
 * hold, where the camera sits and what reaches the console log after each click. The Play
 * constructor starts a fresh host for each test and captures Console output in log. PlayerPrefs
 * set before the first Do are therefore what the menu finds when it starts. Shown uses
 * GameObject.Find, which returns only active objects, so a hidden panel counts as not shown.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play {
	[Fact]
	public void OpeningTheMenuShowsTheMainMenuMoneyAndDefaults () {
		// Set before the scene loads so the menu reads 700 when it starts, and both money labels
		// must show it.
		PlayerPrefs.SetInt ("TotalMoney", 700);
		Do ("scene Menu", "wait 0.6");
		Assert.True (Shown ("MainMenu"));
		Assert.False (Shown ("LevelSelection") || Shown ("Shop"));
		Assert.Equal ("700", MenuManager.instance.MoneyAvail.text);
		Assert.Equal ("700", MenuManager.instance.MoneyAvail1.text);
		// The test sets neither key, so both values of 1 come from what the scene or host leaves
		// in PlayerPrefs.
		Assert.Equal (1, PlayerPrefs.GetFloat ("Music"));
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelsUnlocked"));
		Assert.Equal (new Vector3 (0, 3, -12), Find ("Main Camera").transform.position);
		Assert.Contains ("Menu page", log.ToString ());
	}

	[Fact]
	public void ShowMenuShowsOnePanelWithItsTrains () {
		// ShowMenu takes a panel index: 2 is train selection with its trains and 0 is the main
		// menu with the menu train, and each call hides the other.
		Do ("click MenuManager ShowMenu 2");
		Assert.True (Shown ("TrainSelection") && Shown ("SelectionTrains"));
		Assert.False (Shown ("MainMenu") || Shown ("MenuTrain"));
		Do ("click MenuManager ShowMenu 0");
		Assert.True (Shown ("MainMenu") && Shown ("MenuTrain"));
		Assert.False (Shown ("TrainSelection"));
	}

	[Fact]
	public void ALevelPastTheUnlockedOnesStaysLocked () {
		// With one level unlocked, level 2 logs "Locked" and the level panel stays up. Level 1 is
		// saved as SelectedLevel and moves on to train selection.
		Do ("click MenuManager ShowMenu 1", "click MenuManager SelectLevel 2");
		Assert.Contains ("Locked", log.ToString ());
		Assert.True (Shown ("LevelSelection"));
		Do ("click MenuManager SelectLevel 1");
		Assert.Equal (1, PlayerPrefs.GetInt ("SelectedLevel"));
		Assert.True (Shown ("TrainSelection"));
	}

	[Fact]
	public void BrowsingTrainsShowsEachTrainAndStopsAtTheLast () {
		// UpdateIndex true steps to the next train. The 1.1 s wait lets the camera settle at train
		// 2's position (40, 3, -10), and train 2 shows a price of 500 and a buy button.
		Do ("click MenuManager ShowMenu 2", "click TrainSelection UpdateIndex true", "wait 1.1");
		Assert.True (Shown ("Train2Specs") && Shown ("BuyButton"));
		Assert.Equal ("500", Find ("Price").GetComponent<UnityEngine.UI.Text> ().text);
		Assert.Equal (new Vector3 (40, 3, -10), Find ("Main Camera").transform.position);
		// Five steps forward from train 2 would go past train 5, yet train 5 is shown, so the
		// index holds at the last train. Five steps back likewise hold at train 1, which has no
		// buy button.
		for (int i = 0; i < 5; i++) {
			Do ("click TrainSelection UpdateIndex true");
		}
		Assert.True (Shown ("Train5Specs"));
		for (int i = 0; i < 5; i++) {
			Do ("click TrainSelection UpdateIndex false");
		}
		Assert.True (Shown ("Train1Specs"));
		Assert.False (Shown ("BuyButton"));
	}

	[Fact]
	public void BuyingATrainTakesItsPriceOrOpensTheShop () {
		// Worked numbers: 600 minus train 2's price of 500 leaves 100. That is not enough for
		// train 3, so its key stays empty and the shop opens instead.
		PlayerPrefs.SetInt ("TotalMoney", 600);
		Do ("click MenuManager ShowMenu 2", "click TrainSelection UpdateIndex true", "click TrainSelection BuyTrain");
		Assert.Equal (100, PlayerPrefs.GetInt ("TotalMoney"));
		Assert.Equal ("true", PlayerPrefs.GetString ("TrainUnlocked2"));
		Do ("click TrainSelection UpdateIndex true", "click TrainSelection BuyTrain");
		Assert.Equal ("", PlayerPrefs.GetString ("TrainUnlocked3"));
		Assert.True (Shown ("Shop"));
	}

	[Fact]
	public void UnlockAllTrainsUnlocksTheFive () {
		Do ("click MenuManager ShowMenu 2", "click TrainSelection UnlockAllTrains");
		for (int i = 1; i <= 5; i++) {
			Assert.Equal ("true", PlayerPrefs.GetString ("TrainUnlocked" + i));
		}
	}

	[Fact]
	public void PlayLoadsTheLevelWithAnUnlockedTrainOnly () {
		// GotoLevel on locked train 2 logs "unpaid", unlocks nothing and stays in Menu. Back on
		// train 1, it goes through the Loading scene, and 0.1 s later Level1 is loaded with 1
		// saved as SelectedTrain.
		Do ("click MenuManager SelectLevel 1", "click TrainSelection UpdateIndex true", "click TrainSelection GotoLevel");
		Assert.Contains ("unpaid", log.ToString ());
		Assert.Equal ("", PlayerPrefs.GetString ("TrainUnlocked2"));
		Assert.Equal ("Menu", Application.loadedLevelName);
		Do ("click TrainSelection UpdateIndex false", "click TrainSelection GotoLevel");
		Assert.Equal ("Loading", Application.loadedLevelName);
		Do ("wait 0.1");
		Assert.Equal ("Level1", Application.loadedLevelName);
		Assert.Equal (1, PlayerPrefs.GetInt ("SelectedTrain"));
	}

	[Fact]
	public void LoadingLoadsTheSelectedLevel () {
		// Loading reads SelectedLevel and loads "Level" followed by that number, so 4 gives
		// Level4.
		PlayerPrefs.SetInt ("SelectedLevel", 4);
		Do ("scene Loading");
		Assert.Equal ("Level4", Application.loadedLevelName);
	}

	[Fact]
	public void SettingsSaveTheSlidersAndMuteTheSound () {
		// Sound is saved as its slider value, 0.7, while AudioListener.volume follows the music
		// slider, 0.4.
		Do ("slider MusicSlider 0.4", "slider SoundSlider 0.7", "click Settings UpdateAudioSettings");
		Assert.Equal (0.7f, PlayerPrefs.GetFloat ("Sound"));
		Assert.Equal (0.4f, AudioListener.volume);
		Settings settings = Find ("Settings").GetComponent<Settings> ();
		// CheckSound toggles the sound. The first call mutes to 0 and shows SoundOff, and the
		// second sets the volume to 1, not back to 0.4, and shows SoundOn.
		Do ("click Settings CheckSound");
		Assert.Equal (0, AudioListener.volume);
		Assert.Equal ("SoundOff", settings.SoundButn.sprite.name);
		Do ("click Settings CheckSound");
		Assert.Equal (1, AudioListener.volume);
		Assert.Equal ("SoundOn", settings.SoundButn.sprite.name);
	}

	[Fact]
	public void SocialButtonsFindNoServiceSignedIn () {
		// Each of the three buttons must log the message once, so splitting the log on it gives
		// four pieces, which is three matches.
		Do ("click MenuManager ShowAchievements", "click MenuManager ShowLeaderBoard", "click MenuManager MoreGames");
		Assert.Equal (3, log.ToString ().Split ("no service is signed in").Length - 1);
	}
}
