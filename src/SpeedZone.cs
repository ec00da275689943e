/*
 * Shows this zone's speed limit on its optional text display when the zone starts.
 */
using UnityEngine;

public class SpeedZone : MonoBehaviour {
	public GameObject SpeedText;
	public GameObject Board;
	public int Limit = 100;
	// Use this for initialization
	void Start () {
		if (SpeedText) {
			SpeedText.GetComponent<TextMesh>().text = Limit.ToString();
		}
	}

}
