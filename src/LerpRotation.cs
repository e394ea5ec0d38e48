/*
 * Eases target's local rotation toward a given rotation. StartLerp captures the current rotation
 * and start time, and Update interpolates by elapsed time times speed until the fraction reaches
 * 1.
 */
using UnityEngine;

public class LerpRotation : MonoBehaviour
{ 
	public float baseSpeed = 3f;
	float startTime;
	float useSpeed;

	public bool lerping = false;

	Quaternion startRot;
	Quaternion targetRot;
	public GameObject target;
	
	public void ReturnLerp(){
		// The previous start rotation is passed by value before StartLerp overwrites startRot, so
		// this eases back to where the last lerp began, five times faster.
		StartLerp(startRot, baseSpeed * 5);
	}

	public void StartLerp(Quaternion rot){
		StartLerp(rot, baseSpeed);
	}

	public void StartLerp(Quaternion rot, float speed){
		useSpeed = speed;
		startRot = target.transform.localRotation;
		targetRot = rot;
		startTime = Time.time;
		lerping = true;
	}

	void Update() {
		if (lerping){
			LerpRot ();
		}
	}
	
	private void LerpRot(){
		float frac = (Time.time - startTime) * useSpeed;
		SetRot (Quaternion.Lerp(startRot, targetRot, frac));
		if (frac >= 1.0f){
			lerping = false;
		}
	}
	
	private void SetRot(Quaternion rot){
		target.transform.localRotation = rot;
	}
}
