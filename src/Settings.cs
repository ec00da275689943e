/*
 * Keeps the audio settings UI and saved prefs in step. Start seeds Music and Sound to 1 if missing
 * and loads them into the sliders. UpdateAudioSettings saves both sliders, and CheckSound toggles
 * the listener between 0 and 1.
 */
using UnityEngine;
using UnityEngine.UI ;

/// <summary>
/// Settings.
/// </summary>
public class Settings : MonoBehaviour {


	public Sprite[] SoundSprites;//toggle sprite
	public Image SoundButn;//Toggle for Music

	public Slider MusicSlider;
	public Slider SoundSlider;

	void Start()
	{

		
		//get audio display status
		if(!PlayerPrefs.HasKey("Music"))
		{
			PlayerPrefs.SetFloat("Music",1);
			
		}
		
		if(!PlayerPrefs.HasKey("Sound"))
		{
			PlayerPrefs.SetFloat("Sound",1);
			
		}

		MusicSlider.value = PlayerPrefs.GetFloat("Music");
		SoundSlider.value = PlayerPrefs.GetFloat("Sound");



		// The button sprite follows the listener volume, not the sliders: index 0 when muted, 1
		// otherwise.
		if(AudioListener.volume==0)
			SoundButn.sprite = SoundSprites[0];
		else
			SoundButn.sprite = SoundSprites[1];
	}

	public void UpdateAudioSettings()
	{

		PlayerPrefs.SetFloat("Sound", SoundSlider.value);
		PlayerPrefs.SetFloat("Music", MusicSlider.value);

		// Only the Music value drives the global listener volume; Sound is only saved.
		AudioListener.volume = PlayerPrefs.GetFloat("Music");



	}

	public void CheckSound()
	{

		if(AudioListener.volume!=0)
		{

			SoundButn.sprite = SoundSprites[0];
			PlayerPrefs.SetInt("soundKey",1);
			AudioListener.volume = 0f;
		}
		else
		{

			SoundButn.sprite = SoundSprites[1];
			AudioListener.volume = 1f;
			PlayerPrefs.SetInt("soundKey",0);


		}

	}
}
