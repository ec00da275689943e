/*
 * Switches a junction between its left and right branch tracks. At start it uses the default
 * branch, and TrainEngine switches it again while the slider is held.
 */
using UnityEngine;
using ZenFulcrum.Track;

public class TurnTrigger : MonoBehaviour {

	public Track EntryTrack;
	public Track LeftTrack;
	public Track RightTrack;
	public bool DefaultLeft;
	public bool itsLeftTurn;
	// Use this for initialization
	void Start () {
		if (DefaultLeft) {
			EnableLeft ();
		} else {
			EnableRight ();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerStay(Collider other){
	}

	/// <summary>
	/// Turns on the chosen branch's collider and turns off the other branch's. The entry track and
	/// the chosen branch are then linked to each other.
	/// </summary>
	public void EnableLeft(){
		Debug.Log ("EnableLeft");
		LeftTrack.GetComponent<MeshCollider> ().enabled = true;
		RightTrack.GetComponent<MeshCollider> ().enabled = false;
		EntryTrack.NextTrack = LeftTrack;
		LeftTrack.PrevTrack = EntryTrack;
	}
	public void EnableRight(){
		Debug.Log ("EnableRight");
		LeftTrack.GetComponent<MeshCollider> ().enabled = false;
		RightTrack.GetComponent<MeshCollider> ().enabled = true;
		EntryTrack.NextTrack = RightTrack;
		RightTrack.PrevTrack = EntryTrack;
	}

}
