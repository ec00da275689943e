using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts the host afresh and plays through its commands, as a player would.
/// </summary>
public abstract class Play {
	protected readonly StringWriter log = new StringWriter ();

	protected Play () {
		Console.SetOut (log);
		Host.Start ();
	}

	protected static string Do (params string[] commands) => string.Concat (commands.Select (Host.Run));

	protected static GameObject Find (string name) => GameObject.Find (name);

	protected static bool Shown (string name) => GameObject.Find (name) != null;

	protected static string Text (string name) => Find (name).GetComponent<UnityEngine.UI.Text> ().text;

	// Chooses the level and train from the menu, then boards: the doors close and the controls show.
	protected static void Board (int level, int train = 1) {
		PlayerPrefs.SetInt ("LevelsUnlocked", level);
		PlayerPrefs.SetString ("TrainUnlocked" + train, "true");
		PlayerPrefs.SetInt ("SelectedTrain", train);
		Do ("click MenuManager SelectLevel " + level, "click TrainSelection GotoLevel", "wait 3.2");
		Reboard ();
	}

	protected static void Reboard () => Do ("click GameManager OpenDoors", "wait 4.1", "click GameManager CloseDoors", "wait 1");

	protected static ZenFulcrum.Track.TrackCart Lead => GameManager.instance.trainController.FirstCart;

	// Drives on with the throttle at the given value until the lead cart passes z or the game pauses.
	protected static void DriveTo (float z, float throttle = 1) {
		Do ("slider AccelSlider " + throttle);
		for (int frames = 0; Lead.transform.position.z < z && frames < 3000 && Time.timeScale > 0; frames++) {
			Engine.Frame ();
		}
	}
}
