// Stand-in for the camera path package's animator: it plays for pathTime seconds when enabled or
// played, then raises AnimationFinished; the camera itself is not moved along a path.
using UnityEngine;

public class CameraPathBezierAnimator : MonoBehaviour {
	public float pathTime = 3;
	public event System.Action AnimationFinished;
	float time;
	bool playing;

	void OnEnable () {
		Play ();
	}

	// Jumps to a point of the path, 0 its start and 1 its end.
	public void Seek (float value) {
		time = value * pathTime;
	}

	public void Play () {
		playing = true;
	}

	void Update () {
		if (playing && (time += Time.deltaTime) >= pathTime) {
			playing = false;
			AnimationFinished?.Invoke ();
		}
	}
}
