/*
 * Runs one level of the train game. It shows the chosen train, feeds the acceleration slider to
 * that train's TrainController, updates the HUD, and drives the station stops. A stop flows from
 * StationReached to a CameraManager animation, then CameraActionFinished, the open-door button,
 * OpenDoors, the close-door button, CloseDoors, and finally DelayStart, which restores the
 * controls and the player camera. On level 1 several of these steps set Time.timeScale to 0 and
 * show a help panel. HelpObject restores time when the last panel in its chain is tapped.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

public class GameManager : MonoBehaviour {

	public Slider AccelSlider;
	public TrainController trainController;
	public GameObject[] PlayerTrains;
	public GameObject TrainsParent;
	public bool Braking;
	public bool Reverse;
	public int TrainSpeed;
	public Text SpeedText;
	public Text XPText;
	public Text DistanceText;
	public Text SpeedLimitText;
	public Text NoteTextPop;

	public static GameManager instance;
	public GameObject UIControlls;
	public GameObject[] DoorsButtons;
	public GameObject LifePanel;

	public bool LevelCompleted;
	public bool XPnotReached;
	public int SelLevel;
	public int SelTrain;
	[HideInInspector]
	public GameObject AITrainCollided;
 
	public bool Crashed;

	public int TotalStations = 1;
	public int FinishedStations;
	public GameObject PausePanel;
	public int DistanceTravelled;
	public int CurSpeedLimit = 60;
	public int LevelXP;
	public AudioSource SoundSource;
	public AudioClip BrakeClip;
	public AudioClip HornClip;
	public AudioClip bellclip;
	public int CurCamera;


	public GameObject DoorOpenHelp;
	public GameObject DoorCloseHelp;
	public GameObject AccelHelp;
	public GameObject CamRotateHelp;
	public GameObject PinchHelp;
	public GameObject CamHelp;
	public GameObject HornHelp;
	public GameObject BrakeHelp;
	public GameObject SignalHelp;
	public GameObject LeftTurnHelp;
	public GameObject BrakeHelpEnd;
	public GameObject HornZoneHelp;


	public GameObject LeftIndicator;
	public GameObject RightIndicator;
	// Use this for initialization
	void Awake(){		
		instance = this;

		if (!TrainsParent) {
			TrainsParent = GameObject.Find("PlayerTrains");
		}
		// The train list is rebuilt from TrainsParent's children in hierarchy order, so any array
		// set in the inspector is replaced.
		PlayerTrains = new GameObject[TrainsParent.transform.childCount];
		for(int i =0;i< PlayerTrains.Length;i++){
			PlayerTrains[i] = TrainsParent.transform.GetChild(i).gameObject;
		}

		SelLevel = PlayerPrefs.GetInt ("SelectedLevel");
		// SelTrain counts from 1: Start activates PlayerTrains[SelTrain - 1], so a stored 2 picks
		// the second child.
		SelTrain = PlayerPrefs.GetInt ("SelectedTrain");
		for (int i = 0; i < PlayerTrains.Length; i++) {
			PlayerTrains[i].SetActive(false);
		}

		SoundSource = GetComponent<AudioSource> ();

		// Ad actions run only when an AdManager instance exists in the scene.
		if (AdManager.instance) {
			AdManager.instance.RunActions (AdManager.PageType.InGame, PlayerPrefs.GetInt ("LevelsUnlocked"), 0);
		}

		XPText.text = "0";
	}

	void Start () {
		PlayerTrains [SelTrain - 1].SetActive (true);
		trainController = PlayerTrains [SelTrain - 1].GetComponent<TrainController> ();
	}

	public void ShowLeftTurnIndicator(){
		LeftIndicator.SetActive (true);
		RightIndicator.SetActive (false);
	}

	public void ShowRightTurnIndicator(){
		LeftIndicator.SetActive (false);
		RightIndicator.SetActive (true);
	}

	public void HideIndicators(){
		LeftIndicator.SetActive (false);
		RightIndicator.SetActive (false);
	}

	
	// Update is called once per frame
	void Update () {
		if (Reverse) {
			// Reverse halves the drive: a slider value of 0.8 becomes an Accel of 0.4.
			trainController.Accel = AccelSlider.value * 0.5f;
		}else {
			trainController.Accel = AccelSlider.value;
		}

		if (Braking) {
			// While braking, the slider loses 10 percent of its value each frame: 1.0 becomes 0.9,
			// then 0.81, approaching zero.
			AccelSlider.value = Mathf.Lerp (AccelSlider.value, 0f, 0.1f);
		}
		SpeedText.text = string.Empty +TrainSpeed;

		// Shows the remaining distance, using the track length truncated to an integer: 1250.7
		// minus 300 travelled shows 950.
		DistanceText.text = ((int)TrackManager.instance.TotalTrackLength - DistanceTravelled).ToString();
	}

	IEnumerator coroutine;
	public void ShowtextPop(string text, bool ispossitive){
		// Stopping the previous popup lets a new message restart both its 2-second timer and its
		// rise from the centre.
		if (coroutine != null) {
			StopCoroutine(coroutine);
		}
		coroutine = ShowTextPopC (text, ispossitive);
		StartCoroutine (coroutine);
	}

	public IEnumerator ShowTextPopC(string text, bool isPossitive){
		if (isPossitive) {
			NoteTextPop.color = Color.white;
		}else {
			NoteTextPop.color = Color.red;
		}
		Debug.Log ("Show Text");
		NoteTextPop.text = text;
		// Stopping any running tween and resetting to the centre before MoveTo makes each popup
		// rise to y 500 over one second from the same start.
		iTween.Stop(NoteTextPop.gameObject);
		NoteTextPop.rectTransform.anchoredPosition = Vector2.zero;
		NoteTextPop.gameObject.SetActive (true);
		//Show
		iTween.MoveTo (NoteTextPop.gameObject, iTween.Hash ("y", 500, "time", 1, "easetype", iTween.EaseType.easeOutBack));
		//Wait
		yield return new WaitForSeconds(2f);
		NoteTextPop.gameObject.SetActive (false);

		yield return null;
		
	}

	public bool bellon;
	public bool HornOn;
	/// <summary>
	/// The bell and the horn share SoundSource, so starting one replaces the other's clip. Stopping
	/// either one stops whatever clip is playing.
	/// </summary>
	public void bellbutton(bool play){
		if (play) {
			SoundSource.clip = bellclip;
			SoundSource.loop = true;
			SoundSource.Play();
			bellon = true;
		}else {
			SoundSource.loop = false;
			SoundSource.Stop();
			bellon = false;
		}
	}

	public void HornButton(bool play){
		if (play) {
			SoundSource.clip = HornClip;
			SoundSource.loop = true;
			SoundSource.Play();
			HornOn = true;
		}else {
			SoundSource.loop = false;
			SoundSource.Stop();
			HornOn = false;
		}
	}

	public void BrakeSound(bool play){
		if (play) {
			SoundSource.clip = BrakeClip;
			SoundSource.loop = false;
			SoundSource.Play();
		}else {
			SoundSource.Stop();
		}
	}
	[HideInInspector]
	public bool LeftTurn;
	public void TakeTurn(bool isLeft){
		LeftTurn = isLeft;
	}
	public void Brake(bool down){
		// Braking is also read in Update, where it drains the acceleration slider.
		Braking = down;
		trainController.Brake (down);
	}

	public void ToggeleReverse(){
		Reverse = !Reverse;
		TrackManager.instance.ChangeDirection (Reverse);
	}

	public void OpenDoors(){
		// BroadcastMessage reaches the train object and all its children, so every Door component
		// with OpenDoor responds. The close button appears four seconds later.
		trainController.gameObject.BroadcastMessage ("StepIn");
		trainController.transform.BroadcastMessage ("OpenDoor");
		DoorsButtons [0].SetActive (false);
		Invoke ("ShowDoorsCloseButton", 4f);
	}

	public void CloseDoors(){
		trainController.transform.BroadcastMessage ("CloseDoor");
		// The train restarts through DelayStart 0.8 s after the doors are told to close, and both
		// door buttons are hidden meanwhile.
		Invoke ("DelayStart", 0.8f);
		DoorsButtons [0].SetActive (false);
		DoorsButtons [1].SetActive (false);
	}


	public void CameraActionFinished(){
		// Once every station is done this only logs, because the result scene is already scheduled
		// from StationReached.
		if (FinishedStations >= TotalStations) {
			Debug.Log ("LevelFinished");
		}else {
			Debug.Log ("ShowDorrr");
			ShowDoorsOpenButton();
		}
	
	}

	void DelayStart(){
		UIControlls.SetActive (true);
		CameraManager.instance.StartGameCamera ();
		Brake (false);
		if (SelLevel == 1) {
			Time.timeScale = 0;
			AccelHelp.SetActive(true);
			
		}
	}
	

	public void ShowDoorsOpenButton(){
		DoorsButtons [0].SetActive (true);
		DoorsButtons [1].SetActive (false);
		if (SelLevel == 1) {
			Time.timeScale = 0;
			DoorOpenHelp.SetActive(true);
			
		}
	}

	public void ShowDoorsCloseButton(){
		DoorsButtons [1].SetActive (true);
		DoorsButtons [0].SetActive (false);
		if (SelLevel == 1) {
			Time.timeScale = 0;
			DoorCloseHelp.SetActive(true);
			
		}
	}

	/// <summary>
	/// Time is frozen while the life panel is shown, and the popup text is hidden so it does not
	/// stay on screen.
	/// </summary>
	public void ShowLifePanel(bool show){
		LifePanel.SetActive (show);
		if (show) {
			NoteTextPop.gameObject.SetActive(false);
			Time.timeScale = 0;
		}else {
			Time.timeScale = 1;
		}
	}

	/// <summary>
	/// A coroutine, so it must be started with StartCoroutine. The 0.5 s wait uses scaled time.
	/// </summary>
	public IEnumerator TrainCrash(){
		Crashed = true;
		yield return new WaitForSeconds (0.5f);
		ShowLifePanel (true);
		yield return null;
	}

	public void RespawnTrain(){
		Crashed = false;
		LifePanel.SetActive (false);

		OrbitCamera.instance.ResetCam ();
		FadeEffect.Instance.FadeOut ();
		Crashed = false;
		// ShowLifePanel(false) sets Time.timeScale back to 1, which the Invoke below needs, since
		// Invoke runs on scaled time.
		ShowLifePanel (false);
		trainController.ResetTrain ();
		if (AITrainCollided) {
			AITrainCollided.SetActive (false);
		}
		Invoke ("StabilizeTrain", 1f);
	}

	public void LevelFail(){
		LevelCompleted = false;
		Time.timeScale = 1;
		Application.LoadLevel ("Result");
	}

	void StabilizeTrain(){
		trainController.StabilizeTrain ();
		ShowtextPop("Reverse the train now", true);
	}
	/// <summary>
	/// With TotalStations 3, the first two calls reposition the train and play the pickup
	/// animation. The third stops the train, opens the doors after 1.5 s, plays the drop animation
	/// and loads the result scene after 4.5 s.
	/// </summary>
	public void StationReached(){
		FinishedStations++;
		AccelSlider.value = 0f;
		if (FinishedStations < TotalStations) {
			Debug.Log ("More Stations Ahead");
			trainController.BroadcastMessage ("Reposition");
			CameraManager.instance.NextPickupAnim ();
			trainController.StopTrain ();
		}else {
			trainController.StopTrain ();
			Invoke ("DummyDoorOpen", 1.5f);
			trainController.BroadcastMessage ("StepOut");
			LevelCompleted = true;
			CameraManager.instance.ShowDropAnim ();
			Invoke("LevelComplete", 4.5f);

		}
	}

	void DummyDoorOpen(){
		trainController.BroadcastMessage ("OpenDoor");
	}

	public void AddXP(int xp){
		// The lower bound keeps XP from going negative: 30 plus -50 gives 0. The upper bound is
		// always the sum plus 100, so only the floor has an effect.
		LevelXP = Mathf.Clamp (LevelXP + xp, 0, LevelXP + xp + 100);
		XPText.text = LevelXP.ToString ();
	}

	public void LevelComplete (){
		Application.LoadLevel ("Result");
	}

	public void PauseGame(bool pause){
		PausePanel.SetActive (pause);
		if (pause) {
			Time.timeScale = 0;
		}else {
			Time.timeScale = 1;
		}
	}

	public void Restart(){
		// Time.timeScale is global and survives scene loads, so it is set back to 1 before
		// reloading; otherwise a paused game would stay frozen.
		Time.timeScale = 1;
		Application.LoadLevel (Application.loadedLevel);
	}

	public void Home(){
		Time.timeScale = 1;
		Application.LoadLevel ("Menu");
	}

	public void ChangeCamera(){
		CurCamera ++;
		// Cycles through indices 0 to 3, so the value after 3 is 0. CameraManager.SetCamera then
		// activates that entry of its Cameras array.
		if (CurCamera > 3) {
			CurCamera = 0;
		}
		CameraManager.instance.SetCamera();
	}
	
}
