/*
 * Drives a train made of the TrackCart children under this object. The lead cart sets the speed
 * and the progress along the main tracks that GameManager shows. Brakes and stop, reset and
 * stabilize commands are passed on to every cart.
 */
using UnityEngine;
using ZenFulcrum.Track;
using UnityEngine.UI;

public class TrainController : MonoBehaviour {
	
	[HideInInspector]
	public float Accel;
	public static bool mouseOverUI;
	public TrackCart[] AllCarts;
	public bool Braking;
	[HideInInspector]
	public TrackCart FirstCart;
	public Text ProgressText;
	private float FinishedTracksLength;

	void Awake(){
		// The first cart found is taken as the lead cart. Each cart gets a link back to this
		// controller.
		AllCarts = GetComponentsInChildren<TrackCart>();
		FirstCart = AllCarts[0];
		for (int i = 0; i < AllCarts.Length; i++) {
			AllCarts[i].TrainCont = this;
		}
	}

	public void Brake(bool down){
		Braking = down;
		// Releasing the brake tells every cart to move again.
		if (!Braking) {
			for (int i = 0; i < AllCarts.Length; i++) {
				AllCarts[i].MoveNow();
			}
		}
	}

	/// <summary>
	/// Sums the finished main tracks, then adds part of the current track scaled by CurPos. With
	/// TrackIndex 3 and CurPos 0.5, it adds tracks 0 and 1 and half of track 2, so TrackIndex
	/// counts from 1. Index -1 or -2 adds nothing, and the method returns 0.
	/// </summary>
	public float Progress(){
		FinishedTracksLength = 0;
		var CurTrackRef = FirstCart.CurrentTrack.TrackIndex;
		if (CurTrackRef != -1 && CurTrackRef != -2) {
			for (int i = 0; i < CurTrackRef - 1; i++) {
				FinishedTracksLength += TrackManager.instance.GameTracks [i].Length;
			}
			FinishedTracksLength += TrackManager.instance.GameTracks[CurTrackRef - 1].Length*FirstCart.CurPos;
		}
		return FinishedTracksLength;
	}

	void Update () {
		// The lead cart's speed in km/h, the unit of the speed limits.
		GameManager.instance.TrainSpeed = (int)(FirstCart.GetComponent<Rigidbody> ().velocity.magnitude * 3.6f);
		// The total is zero until TrackManager's delayed sum has run.
		if (TrackManager.instance.TotalTrackLength != 0) {
			GameManager.instance.DistanceTravelled = (int)Progress ();
		}
		if (Braking) {
			// Each frame Accel loses 5% of what is left, so 10 becomes 9.5 and then 9.025.
			Accel = Mathf.Lerp (Accel, 0, 0.05f);
			for (int i = 0; i < AllCarts.Length; i++) {
				AllCarts [i].ApplyBrakes (2);
			}
		}
	}

	public void StopTrain(){
		for (int i = 0; i < AllCarts.Length; i++) {
			AllCarts [i].HardSTop ();
		}
	}
	public void ResetTrain(){
		for (int i = 0; i < AllCarts.Length; i++) {
			AllCarts [i].ResetCart ();
		}
	}

	public void StabilizeTrain(){
		for (int i = 0; i < AllCarts.Length; i++) {
			AllCarts [i].Stabilize ();
		}
	}
}
