/*
 * Runs the game's scoring and events when the train touches things. Trigger colliders are told
 * apart by name, then by tag, then by the component they carry. Each one turns into GameManager
 * calls: turn indicators, help panels that pause time, XP changes, speed limits, AI trains and
 * station arrival. While the track switch slider is held, it also sets the junction the train is
 * standing on.
 */
using UnityEngine;
using ZenFulcrum.Track;

public class TrainEngine : MonoBehaviour {
	void OnCollisionEnter(Collision collision) {
		// Hitting a barricade marks a crash and opens the life panel. The barricade is also pushed
		// one unit back along its own forward direction.
		if (collision.gameObject.tag == "Barricade") {
			GameManager.instance.Crashed = true;
			GameManager.instance.ShowLifePanel (true);
			collision.transform.position -= collision.transform.forward;
		}

	}

	void OnCollisionExit(Collision collision) {
	}

	void OnTriggerExit(Collider other) {
		// Leaving a horn zone that is still active means the horn was not sounded inside it, so
		// the zone is shut off and 50 XP is taken away.
		if (other.name == "HornZoneMain") {			// if not horned in the bonus time
			if (!GameManager.instance.HornOn) {
				other.gameObject.SetActive (false);
				GameManager.instance.AddXP (-50);
				GameManager.instance.ShowtextPop ("Missed to horn : -50XP", false);
			}
		}
	}

	void OnTriggerEnter(Collider other) {
		// This is one else-if chain, so only the first match counts for each collider.
		if (other.name == "LeftTurnIndicator") {
			GameManager.instance.ShowLeftTurnIndicator ();
		} else if (other.name == "RightTurnIndicator") {
			GameManager.instance.ShowRightTurnIndicator ();
		} else if (other.name == "HideIndicators") {
			GameManager.instance.HideIndicators ();
		} else if (other.name == "CamerRotateHelp") {
			GameManager.instance.CamRotateHelp.SetActive (true);
		} else if (other.name == "PinchHelp") {
			GameManager.instance.CamRotateHelp.SetActive (false);
			GameManager.instance.PinchHelp.SetActive (true);
		} else if (other.name == "CamHelp") {
			GameManager.instance.PinchHelp.SetActive (false);
			// The help panels below stop the game by setting timeScale to zero.
			Time.timeScale = 0;
			GameManager.instance.CamHelp.SetActive (true);
		} else if (other.name == "LeftTurnHelp") {
			// The left turn help is shown only when level 2 is selected.
			if (GameManager.instance.SelLevel == 2) {
				Time.timeScale = 0;
				GameManager.instance.LeftTurnHelp.SetActive (true);
			}
		} else if (other.name == "HornZoneHelp") {
			Time.timeScale = 0;
			GameManager.instance.HornZoneHelp.SetActive (true);
		} else if (other.name == "SignalHelp") {
			Time.timeScale = 0;
			GameManager.instance.SignalHelp.SetActive (true);
		} else if (other.name == "BrakeHelpEnd") {
			Time.timeScale = 0;
			GameManager.instance.BrakeHelpEnd.SetActive (true);
		} else if (other.tag == "XPTrigger") {
			// Checkpoints give 10 XP when the train is under the current speed limit, and take 5
			// when it is at or over it.
			if (GameManager.instance.TrainSpeed < GameManager.instance.CurSpeedLimit) {
				GameManager.instance.AddXP (10);
			} else {
				GameManager.instance.AddXP (-5);
			}
		} else if (other.GetComponent<SignalXPTrigger> ()) {
			// Passing while the signal is on counts as jumping it. The trigger is turned off in
			// both cases, so it scores only once.
			if (other.GetComponent<SignalXPTrigger> ().MySignal.SignalOn) {
				GameManager.instance.ShowtextPop ("Signal Jumped: -50XP", false);
				GameManager.instance.AddXP (-50);
			} else {
				GameManager.instance.AddXP (100);
				GameManager.instance.ShowtextPop ("Signal XP : +100XP", true);
			}
			other.gameObject.SetActive (false);
		} else if (other.GetComponent<AITrigger> ()) {
			// Only Extra triggers start an AI train. The warning text is skipped on level 2.
			if (other.GetComponent<AITrigger> ().TriggerType == TriggerType.Extra) {
				other.GetComponent<AITrigger> ().StartAITrain ();
				other.gameObject.SetActive (false);
				if (GameManager.instance.SelLevel != 2) {
					GameManager.instance.ShowtextPop ("SIGNAL APPROACING", true);
				}
			}
		} else if (other.GetComponent<CharEnabler> ()) {
			other.GetComponent<CharEnabler> ().EnableCharSet ();
		} else if (other.tag == "SpeedZone") {
			GameManager.instance.CurSpeedLimit = other.GetComponent<SpeedZone> ().Limit;
			GameManager.instance.SpeedLimitText.text = GameManager.instance.CurSpeedLimit.ToString ();
		}

	}

	void OnTriggerStay(Collider other){
		
		if (other.GetComponent<TurnTrigger> ()){
			// A junction is switched only when the lead cart is on that junction's entry track.
			// The slider must be held, and GameManager's LeftTurn picks the branch.
			if (GameManager.instance.trainController.FirstCart.CurrentTrack.TrackIndex == other.GetComponent<TurnTrigger> ().EntryTrack.TrackIndex) {
				if (TurnSlider.Dragging) {
					if (GameManager.instance.LeftTurn) {
						other.GetComponent<TurnTrigger> ().EnableLeft ();
					} else {
						other.GetComponent<TurnTrigger> ().EnableRight ();
					}
				}
			}
		}

		// Arrival counts once the train is slower than 10 km/h and has not crashed. The trigger is
		// turned off so the arrival fires only once.
		if (other.tag == "ParkingTrigger" && GameManager.instance.TrainSpeed < 10 && !GameManager.instance.Crashed) {
			other.gameObject.SetActive (false);
			GameManager.instance.StationReached ();
		} else if (other.name == "HornZoneMain") {
			// Sounding the horn while inside the zone gives 100 XP. The zone is then turned off,
			// so it scores only once.
			if (GameManager.instance.HornOn) {
				other.gameObject.SetActive (false);
				GameManager.instance.AddXP (100);
				GameManager.instance.ShowtextPop ("Horn Zone XP : +100XP", true);
			}
		}
	}
}
