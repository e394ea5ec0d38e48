using UnityEngine;

public class FadeTint : MonoBehaviour
{
	public UISprite sprite;
	public float fadeRate = 2f; // Speed it runs at.
	public bool fadeOut = true; // Whether it fades out. False is fade in.
	public bool autoFadeOut = true;

	// Use this for initialization
	void Start() {
		// Start overwrites any inspector value of fadeOut, so the first fade direction always
		// comes from autoFadeOut.
		fadeOut = autoFadeOut;
	}
	
	// Update is called once per frame
	void Update()
	{
		if (fadeOut) {
			DoFadeOut();
		} else {
			DoFadeIn();
		}
	}

	private void DoFadeOut() {
		// Alpha can step a little past 0 or 1 on the last frame; this check only stops further
		// change.
		if (sprite.color.a > 0) {
			Color color = sprite.color;
			color.a -= fadeRate * Time.deltaTime;
			sprite.color = color;
		}
	}

	private void DoFadeIn() {
		if (sprite.color.a < 1) {
			Color color = sprite.color;
			color.a += fadeRate * Time.deltaTime;
			sprite.color = color;
		}
	}

	public void FadeIn() { fadeOut = false; }
	public void FadeOut() { fadeOut = true; }
}
