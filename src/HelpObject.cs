using UnityEngine;


public class HelpObject : MonoBehaviour {

	public GameObject NextHelp;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Update still runs at timeScale 0, so taps are read during a hint pause. A tap opens
		// NextHelp, or resumes the game at the end of the chain.
		if (Input.GetMouseButtonDown (0)) {
			if (NextHelp != null) {
				NextHelp.SetActive(true);
				gameObject.SetActive (false);
			}else {
				Time.timeScale = 1;
				gameObject.SetActive(false);
			}
		}
	}
}
