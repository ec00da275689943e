/*
 * Shakes the main camera each frame by a random offset around the position saved in Start.
 * Pressing Q sets the amount to shakeStrength, which then falls linearly to zero.
 */
using UnityEngine;



public class CameraShake : MonoBehaviour {

	private Vector3 originalPosition;
	public float shakeStrength = 5f;
	public float shake = 1f;

	// Use this for initialization
	void Start () {
		originalPosition = transform.localPosition;
	}
	
	// Update is called once per frame
	void LateUpdate () {
		if(Input.GetKeyDown(KeyCode.Q)){
				shake = shakeStrength;
		}
			Camera.main.transform.localPosition = originalPosition + Random.insideUnitSphere * shake;
			// The decay rate equals shakeStrength per second, so any shake lasts one second: from
			// 5 it drops to 0 after 1 s.
			shake = Mathf.MoveTowards (shake, 0, Time.deltaTime * shakeStrength);
			if (shake == 0) {
				Camera.main.transform.localPosition = originalPosition;
			}
	}

}
