/*
 * Animates the camera's field of view toward a target. StartLerp captures the current FOV and
 * start time, and Update interpolates until the fraction reaches 1.
 */
using UnityEngine;

public class LerpFOV : MonoBehaviour
{

	public Camera camera;

	public float baseSpeed = 3f;
	float startTime;
	float useSpeed;
	
	public bool lerping = false;
	
	float startFov;
	float targetFov;

	public void ReturnLerp(){
		// Returns to 60 at five times the base speed; base 3 gives 15, so it finishes in about
		// 1/15 second.
		StartLerp(60.0f, baseSpeed * 5);
	}

	public void StartLerp(float fov){
		StartLerp(fov, baseSpeed);
	}

	public void StartLerp(float fov, float speed){
		useSpeed = speed;
		startFov = camera.fieldOfView;
		targetFov = fov;
		startTime = Time.time;
		lerping = true;
	}
	
	void Update() {
		if (lerping){
			LerpFov ();
		}
	}
	
	private void LerpFov(){
		// frac is elapsed time times speed, so at speed 3 the lerp completes after 1/3 second.
		float frac = (Time.time - startTime) * useSpeed;
		SetFov (Mathf.Lerp(startFov, targetFov, frac));
		if (frac >= 1.0f){
			lerping = false;
		}
	}
	
	private void SetFov(float fov){
		camera.fieldOfView = fov;
	}

}
