/*
 * When the UISlider life bar is at or below 0.5, blinks lifeSprite red and then white. Each phase
 * lasts sliderValue × 1.5 seconds, using the value read when the blink starts, so a value of 0.5
 * gives 0.75 s per phase and 0.2 gives 0.3 s. The blinking flag stops a second coroutine from
 * starting until the current one finishes.
 */
using UnityEngine;
using System.Collections;

public class Flash : MonoBehaviour {
	private UISlider	lifeBar;
	
	public 	bool 	hurt;
	public 	bool 	blinking;
	
	public	UISprite	lifeSprite;
	
	private	Color[]		colors = new Color[] { Color.white, Color.red };
	
	void Awake () {
		lifeBar = GetComponent<UISlider>();
	}
	
	void Update () {
		if (lifeBar.sliderValue <= 0.5f && !blinking) {
			StartCoroutine(Blink (lifeBar.sliderValue*1.5f));
		}
	}
	
	IEnumerator Blink (float intervalTime) {
		blinking = true;
		
		lifeSprite.color = Color.red;
		yield return new WaitForSeconds(intervalTime);

		lifeSprite.color = Color.white;		
		yield return new WaitForSeconds(intervalTime);
		
		blinking = false;
	}
}
