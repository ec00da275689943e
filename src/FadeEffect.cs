/*
 * Fades the alpha of a full-screen UI Image with a coroutine; Start stores the static Instance and
 * the Image. FadeOut snaps the Image to opaque black, waits 0.3 seconds, then eases alpha toward
 * zero. Each step closes a fraction of the remaining gap, so a threshold ends the loop and the
 * final value is then set exactly.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class FadeEffect : MonoBehaviour {

	public float FadeRate;
	private Image image;
	public float targetAlpha;
	public static FadeEffect Instance;
	// Use this for initialization
	void Start () {
		Instance = this;
		image = GetComponent<Image>();
	}
	
	IEnumerator Fade(bool FadeIn){
		// In the fade-out branch the colour stays black, so the Image turns black even if it had
		// another tint.
		Color curColor = Color.black;
		if (FadeIn) {
			while (image.color.a < 0.99f) {
				curColor = image.color;
				// Lerp by FadeRate * deltaTime closes a fixed share of the gap each frame: with
				// FadeRate 2 at 60 fps, about 3.3 percent. Alpha therefore never reaches 1 by
				// itself, and the loop stops at 0.99.
				curColor.a = Mathf.Lerp(curColor.a, 1.0f, FadeRate * Time.deltaTime);
				image.color = curColor;
				yield return null ;
			}
			curColor.a = 1f;
			image.color = curColor;
		}else {
			curColor.a = 1.0f;
			image.color = curColor;
			yield return new WaitForSeconds (0.3f);
			
			while (image.color.a > 0.001f) {
				curColor = image.color;
				curColor.a = Mathf.Lerp(curColor.a, 0.0f, FadeRate * Time.deltaTime);
				image.color = curColor;
				yield return null ;
			}
			curColor.a = 0f;
			image.color= curColor;
		}
		yield return null;
	}



	public void FadeOut()  {
		StartCoroutine(Fade(false));
	}
	public void FadeIn()  {
		targetAlpha = 1;
	}
}
