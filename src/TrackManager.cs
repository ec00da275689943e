/*
 * Holds the scene's track lists, including a static instance that other scripts reach in place of
 * a lookup. Two seconds after start it sums the main tracks' lengths, and TrainController waits
 * for that sum to be nonzero before it reports distance. It can also turn the acceleration of
 * every listed track forwards or backwards.
 */
using UnityEngine;
using ZenFulcrum.Track;
using System.Collections.Generic;

public class TrackManager : MonoBehaviour {
	public static TrackManager instance;
	
	public List<Track> GameTracks;
	public List<Track> ExtraPlayerTracks;
	public float TotalTrackLength;
	public int CurTrack;
	public float curTrackPos;

	void Awake(){
		instance = this;
	}


	// Use this for initialization
	void Start () {
		// The two-second delay gives the tracks time to get their lengths before they are summed.
		Invoke("CalcTotalLength",2);
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void CalcTotalLength(){
		// The lengths are added onto the current total rather than into a fresh one.
		for (int i = 0; i < GameTracks.Count; i++) {
			TotalTrackLength += GameTracks[i].Length;
		}

	}

	/// <summary>
	/// True sets every track in both lists to accelerate backward, and false sets them all forward.
	/// </summary>
	public void ChangeDirection(bool isReverse){
		if (isReverse) {
			for (int i = 0; i < GameTracks.Count; i++) {
				GameTracks[i].acceleration.direction = Track.SpeedAndForce.ActDirection.Backward;
			}
			for (int i = 0; i < ExtraPlayerTracks.Count; i++) {
				ExtraPlayerTracks[i].acceleration.direction = Track.SpeedAndForce.ActDirection.Backward;
			}
		} else {
			for (int i = 0; i < GameTracks.Count; i++) {
				GameTracks[i].acceleration.direction = Track.SpeedAndForce.ActDirection.Forward;
			}
			for (int i = 0; i < ExtraPlayerTracks.Count; i++) {
				ExtraPlayerTracks[i].acceleration.direction = Track.SpeedAndForce.ActDirection.Forward;
			}
		}
	}
}
