/*
 * A touch slider for choosing the branch at junctions. A press sets a static Dragging flag, which
 * TrainEngine reads. While it is set, touches on the left half of the screen move the thumb
 * sideways within the slider's screen rectangle, and moving it far enough calls
 * GameManager.TakeTurn. Once released, the thumb eases back to where it started.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class TurnSlider : MonoBehaviour, IPointerDownHandler, IPointerUpHandler{

	public GameObject Thumb;
	public Canvas canvas;
	Vector3 initPos;
	public static bool Dragging;
	Rect MyRect;
	public static float OutputValue;
	Vector3 pos;
	// Use this for initialization
	void Start () {
		OutputValue = 0;
		initPos = Thumb.transform.position;
		// The rectangle is worked out once at start, so it does not follow later layout changes.
		MyRect = GetScreenRect (GetComponent<RectTransform>(), canvas);

	}
	
	// Update is called once per frame
	void Update () {
		if (MyRect.Contains (Input.mousePosition)) {
		} 

		if (Dragging) {
			if(Input.touchCount > 0)
			{
				for (int i = 0; i < Input.touchCount; i++) {
					Touch touch = Input.GetTouch(i);
					// Only touches on the left half of the screen move the thumb.
					if (touch.position.x < Screen.width / 2) {
						pos = touch.position;
						pos.y = Thumb.transform.position.y;
						// Only x is clamped, so the flipped y of the rectangle does not matter
						// here.
						pos.x = Mathf.Clamp (pos.x, MyRect.xMin, MyRect.xMax);
						Thumb.transform.position = pos;
						// More than 5 pixels right of the start asks for a right turn, and more
						// than 5 left asks for a left turn. Within 5 pixels either way, nothing is
						// called.
						if (pos.x - initPos.x > 5) {
							GameManager.instance.TakeTurn (false);
						} else if (pos.x - initPos.x < -5) {
							GameManager.instance.TakeTurn (true);
						}
					}
				}
			}
		} else {
			if (Thumb.transform.position != initPos) {
				// Each frame the thumb covers about ten times deltaTime of the distance that is
				// left.
				Thumb.transform.position = Vector3.Lerp (Thumb.transform.position, initPos, Time.deltaTime * 10);
			}
		}
	}


	public virtual void OnPointerDown (PointerEventData ped){
		
		Debug.Log ("Down");
		Dragging = true;
		TrainController.mouseOverUI = true;
	}
	public virtual void OnPointerUp (PointerEventData ped){
		Debug.Log ("Up");
		Dragging = false;
	}


	/// <summary>
	/// GetWorldCorners gives the corners in the order bottom-left, top-left, top-right,
	/// bottom-right, so corners 1 and 3 are the top-left and bottom-right. An overlay canvas uses a
	/// null camera for the screen projection.
	/// </summary>
	public static Rect GetScreenRect(RectTransform rectTransform, Canvas canvas) {
		var corners = new Vector3[4];
		var screenCorners = new Vector3[2];

		rectTransform.GetWorldCorners(corners);

		if (canvas.renderMode == RenderMode.ScreenSpaceCamera || canvas.renderMode == RenderMode.WorldSpace) {
			screenCorners[0] = RectTransformUtility.WorldToScreenPoint(canvas.worldCamera, corners[1]);
			screenCorners[1] = RectTransformUtility.WorldToScreenPoint(canvas.worldCamera, corners[3]);
		} else {
			screenCorners[0] = RectTransformUtility.WorldToScreenPoint(null, corners[1]);
			screenCorners[1] = RectTransformUtility.WorldToScreenPoint(null, corners[3]);
		}

		// Flip Y
		screenCorners[0].y = Screen.height - screenCorners[0].y;
		screenCorners[1].y = Screen.height - screenCorners[1].y;
		// After flipping, the top-left corner is the origin, and the bottom-right minus the
		// top-left gives a positive size.
		return new Rect(screenCorners[0], screenCorners[1] - screenCorners[0]);
	}


}
