/*
 * GameManager reaches these trigger calls through BroadcastMessage.
 */
using UnityEngine;

public class Door : MonoBehaviour {

	public Animator Anim;

	public void OpenDoor(){
		Anim.SetTrigger("Open");
	}

	public void CloseDoor(){
		Anim.SetTrigger ("Close");
	}
}
