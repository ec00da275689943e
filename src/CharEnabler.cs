/*
 * Shows or hides CharSet according to enabler, and shows a station notice only when enabling.
 */
using UnityEngine;

public class CharEnabler : MonoBehaviour {

	public GameObject CharSet;

	public bool enabler;

	// Use this for initialization
	void Start () {
	
	}

	public void EnableCharSet(){
		CharSet.SetActive (enabler);
		if (enabler) {
			GameManager.instance.ShowtextPop("STATION APPROACING", true);		
		}
	}
	
}
