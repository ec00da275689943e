using System;
using System.Globalization;
using System.Linq;
using TouchControlsKit;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part for the scripts: starts at "Menu", runs the frames and turns each typed
/// command into the input of a frame (see README).
/// </summary>
public static class Host {

	static void Main () {
		Start ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			try {
				string shown = Run (line);
				if (shown != "") {
					Console.WriteLine (shown);
				}
			} catch (Exception e) {
				Console.WriteLine ("error: " + e.Message);
			}
		}
	}

	// A fresh launch: nothing saved, no objects, the menu scene.
	public static void Start () {
		foreach (GameObject go in Engine.Objects.ToList ()) {
			UnityEngine.Object.Destroy (go);
		}
		AdManager.instance = null;
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		MenuManager.DefaultMenu = Menu.MainMenu;
		Input.Touches.Clear ();
		Engine.Scenes.Clear ();
		Engine.Scenes.AddRange (new[] { "Menu", "Loading", "Result", "TwoD" });
		Engine.Scenes.AddRange (Enumerable.Range (1, Scenes.Levels).Select (level => "Level" + level));
		Engine.Build = Scenes.Build;
		Engine.Load ("Menu");
		Engine.Frame ();
	}

	// Runs one command; returns what it shows, if anything.
	public static string Run (string line) {
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) {
			return "";
		}
		switch (words[0]) {
		case "scene":
			Engine.Load (words[1]);
			Engine.Frame ();
			break;
		case "wait":
			for (int frames = (int)Math.Round (float.Parse (words[1], CultureInfo.InvariantCulture) / Engine.FrameTime); frames > 0; frames--) {
				Engine.Frame ();
			}
			break;
		case "click":
			object value = words.Length > 3 ? Parse (words[3]) : null;
			foreach (MonoBehaviour b in Find (words[1]).GetComponents<MonoBehaviour> ()) {
				Engine.Call (b, words[2], value);
			}
			Engine.Frame ();
			break;
		case "slider":
			Find (words[1]).GetComponent<Slider> ().value = float.Parse (words[2], CultureInfo.InvariantCulture);
			Engine.Frame ();
			break;
		case "down":
			Find (words[1]).GetComponent<IPointerDownHandler> ().OnPointerDown (new PointerEventData ());
			Engine.Frame ();
			break;
		case "up":
			Find (words[1]).GetComponent<IPointerUpHandler> ().OnPointerUp (new PointerEventData ());
			Engine.Frame ();
			break;
		case "tap":
			Input.MouseDown = true;
			Engine.Frame ();
			Input.MouseDown = false;
			break;
		case "key":
			Input.KeyDown = Enum.Parse<KeyCode> (words[1]);
			Engine.Frame ();
			Input.KeyDown = KeyCode.None;
			break;
		case "touch":
			float[] n = words.Skip (1).Select (w => float.Parse (w, CultureInfo.InvariantCulture)).ToArray ();
			Input.Touches.Clear ();
			for (int i = 0; i + 1 < n.Length; i += 4) {
				Input.Touches.Add (new Touch { position = new Vector2 (n[i], n[i + 1]), deltaPosition = i + 3 < n.Length ? new Vector2 (n[i + 2], n[i + 3]) : Vector2.zero });
			}
			Engine.Frame ();
			break;
		case "press":
			TCKInput.Pressed.Add (words[1]);
			Engine.Frame ();
			TCKInput.Pressed.Clear ();
			break;
		case "show":
			return Show ();
		default:
			return "unknown command: " + words[0];
		}
		return "";
	}

	static GameObject Find (string name) => GameObject.Find (name) ?? throw new ArgumentException ("nothing active is named " + name);

	// An int, float or bool argument where the word reads as one, else the word itself.
	static object Parse (string word) {
		if (int.TryParse (word, out int i)) {
			return i;
		}
		if (float.TryParse (word, NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) {
			return f;
		}
		return bool.TryParse (word, out bool b) ? b : word;
	}

	// Each active text with what it reads, then the other active UI objects by name.
	public static string Show () {
		var ui = Engine.Objects.Where (go => go.activeInHierarchy && go.transform is RectTransform).ToList ();
		return string.Join ("\n", ui.Where (go => go.GetComponent<Text> ()).Select (go => go.name + ": " + go.GetComponent<Text> ().text))
			+ "\n[" + string.Join (", ", ui.Where (go => !go.GetComponent<Text> ()).Select (go => go.name)) + "]";
	}
}
