using UnityEngine;

/// <summary>
/// The Loading scene's script: loads the selected level's scene.
/// </summary>
public class Loading : MonoBehaviour {

	void Start () {
		Application.LoadLevel ("Level" + PlayerPrefs.GetInt ("SelectedLevel"));
	}
}
