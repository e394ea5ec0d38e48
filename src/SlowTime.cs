/*
 * Slows world time on request and fades the camera's saturation to grey until time is reset.
 * ChangeTime sets StyleManager's time scale, turns on refraction and colour correction, and
 * restarts the music; ResetTime undoes each of these and resets the fade.
 */
using UnityEngine;

public class SlowTime : MonoBehaviour {
	/// <summary>
	/// Must be assigned in the inspector.
	/// </summary>
	public ColorCorrectionCurves colorEffect;
	private float lerpTime;
	private float lerpSpeed = 0.5f;
	private bool slow;
	
	/// <summary>
	/// timeRate becomes the world time scale, so 0.5 runs the world at half speed.
	/// </summary>
	public void ChangeTime(float timeRate){
		slow = true;
		StyleManager.worldTimeScale = timeRate;
		StyleManager.Refraction(true);
		colorEffect.enabled = true;
		RestartMusic();
	}
	
	public void ResetTime(){
		slow = false;
		colorEffect.saturation = 1f;
		lerpTime = 0f;
		StyleManager.Refraction(false);
		colorEffect.enabled = false;
		StyleManager.worldTimeScale = 1f;
		
		RestartMusic ();
		
		StyleManager.ResetTime();
	}

	/// <summary>
	/// Stops and replays the current track from the same time; no current music means the
	/// NullReferenceException is swallowed.
	/// </summary>
	void RestartMusic()
	{
		try{
		string tmpMusic =  AudioController.GetCurrentMusic().audioID;
		float tmpTime = AudioController.GetCurrentMusic().audioTime;

		AudioController.StopMusic();
		AudioController.PlayMusic(tmpMusic, 1.0f, 0f, tmpTime);
		} catch(System.NullReferenceException){}
	}
	
	void Update()
	{
		if (slow == true)
		{
		// At lerpSpeed 0.5 the fade from full to zero saturation takes about two seconds.
		if (lerpTime < 1)
		{
			lerpTime += Time.deltaTime * lerpSpeed;
			
			colorEffect.saturation = Mathf.Lerp (1, 0, lerpTime);
		} 
		}
	}
}
