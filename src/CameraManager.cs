/*
 * Switches between scripted camera fly-throughs and the player's selectable cameras. Start hooks
 * one handler to the AnimationFinished event of all three animators, then plays the game-start
 * animation at once; this relies on GameManager.instance, which GameManager sets in Awake. Each
 * animation method turns off the UI controls and every selectable camera before enabling an
 * animator and ActionCam. A finished animation is passed on to GameManager.CameraActionFinished.
 * StartGameCamera turns the animators and ActionCam off and shows the camera at
 * GameManager.CurCamera, an index this class and GameManager both read and write.
 */
using UnityEngine;

public class CameraManager : MonoBehaviour {

	public CameraPathBezierAnimator GameStartAnim;
	public CameraPathBezierAnimator PickupAnim;
	public CameraPathBezierAnimator DropAnim;
	public GameObject[] Cameras;
	public GameObject ActionCam;


	public static CameraManager instance;

	// Use this for initialization
	void Start () {
		instance = this;
		GameStartAnim.AnimationFinished += CameraActionFinished;
		PickupAnim.AnimationFinished += CameraActionFinished;
		DropAnim.AnimationFinished += CameraActionFinished;
		FirstPickupAnim ();
	}

	// Update is called once per frame
	void Update () {
		
	}

	public void FirstPickupAnim(){
			GameManager.instance.UIControlls.SetActive(false);
			HideAllCameras ();
			GameStartAnim.gameObject.SetActive (true);
		ActionCam.SetActive (true);
	}


	public void NextPickupAnim(){
		GameManager.instance.UIControlls.SetActive(false);
		HideAllCameras ();
		// Seek(0) followed by Play restarts the path from its beginning, so a second pickup does
		// not resume where the previous one stopped.
		PickupAnim.GetComponent<CameraPathBezierAnimator> ().Seek (0);
		PickupAnim.GetComponent<CameraPathBezierAnimator> ().Play ();
		PickupAnim.gameObject.SetActive (true);
		ActionCam.SetActive (true);
	}

	public void ShowDropAnim(){
		GameManager.instance.UIControlls.SetActive(false);
		HideAllCameras ();
		DropAnim.gameObject.SetActive (true);
		DropAnim.GetComponent<CameraPathBezierAnimator> ().Seek (0);
		DropAnim.GetComponent<CameraPathBezierAnimator> ().Play ();
		ActionCam.SetActive (true);
	}

	public void CameraActionFinished(){
		GameManager.instance.CameraActionFinished ();
	}

	public void StartGameCamera(){
		GameStartAnim.gameObject.SetActive (false);
		PickupAnim.gameObject.SetActive (false);
		DropAnim.gameObject.SetActive (false);
		ActionCam.SetActive (false);
		GameManager.instance.CurCamera = 0;
		SetCamera ();
			
	}

	/// <summary>
	/// Leaves exactly one camera active when CurCamera is a valid index: with four cameras and
	/// CurCamera 2, only Cameras[2] stays on. An index outside the array turns all of them off.
	/// </summary>
	public void SetCamera(){
		int camera = GameManager.instance.CurCamera;
		for (int i = 0; i < Cameras.Length; i++) {
			if (i == camera) {
				Cameras [i].SetActive (true);		
			} else {
				Cameras[i].SetActive(false);
			}
		}
	}

	void HideAllCameras(){
		for (int i = 0; i < Cameras.Length; i++) {
			Cameras[i].SetActive(false);
		}
	}


	
}
