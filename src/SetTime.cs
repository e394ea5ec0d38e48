/*
 * Slows world time while this object is spawned and fades the screen's saturation. On spawn it
 * sets StyleManager's time scale, turns on refraction and the camera's colour correction, and
 * restarts the music; on despawn it undoes each of these and resets the fade for the next spawn.
 */
using UnityEngine;

public class SetTime : MonoBehaviour
{
	public float setTime = 1f;
	public ColorCorrectionCurves colorEffect;
	private float lerpTime;
	private float lerpSpeed = 0.5f;
	
	void OnSpawned()
	{
		print ("Setting time from SetTime");
		StyleManager.worldTimeScale = setTime;
		colorEffect = Camera.main.GetComponent<ColorCorrectionCurves>();
		StyleManager.Refraction(true);
		colorEffect.enabled = true;
		RestartMusic();
	}
	
	void Update()
	{
		// With lerpSpeed 0.5, lerpTime reaches 1 after about two seconds, taking saturation from 1
		// down to 0.2.
		if (lerpTime < 1)
		{
			lerpTime += Time.deltaTime * lerpSpeed;
			
			colorEffect.saturation = Mathf.Lerp (1f, 0.2f, lerpTime);
		} 
	}
	
	void OnDespawned()
	{
		colorEffect.saturation = 1f;
		lerpTime = 0f;
		StyleManager.Refraction(false);
		colorEffect.enabled = false;
		StyleManager.worldTimeScale = 1f;
		RestartMusic ();
		StyleManager.ResetTime();
	}
	
	/// <summary>
	/// Stops the current track and replays it from the same time, so playback picks up the changed
	/// time settings.
	/// </summary>
	void RestartMusic()
	{
		try{
			string tmpMusic =  AudioController.GetCurrentMusic().audioID;
			float tmpTime = AudioController.GetCurrentMusic().audioTime;
			
			AudioController.StopMusic();
			// If GetCurrentMusic gives null, the NullReferenceException is swallowed and nothing
			// restarts.
			AudioController.PlayMusic(tmpMusic, 1.0f, 0f, tmpTime);
		} catch(System.NullReferenceException) {}
	}
}
