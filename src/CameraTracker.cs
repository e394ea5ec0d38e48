/*
 * Keeps a horizontal camera lead that follows which way the tk2dSprite on this object faces. While
 * the sprite faces against the current lead, CheckFlipTrackingX builds up hold time. Once that
 * reaches switchAtHold seconds, UpdateFlipLeading slides cameraLeadingX toward the opposite sign
 * at flipLeadingSpeed per second, then snaps it to exactly plus or minus standardLeadingX and goes
 * back to checking.
 */
using UnityEngine;

public class CameraTracker : MonoBehaviour {

	public float cameraLeadingX = 0.3f;
	public float cameraLeadingY = 0.1f;
	private bool leadingRight = true;
	public float flipLeadingSpeed = 0.35f;
	public float switchAtHold = 1;
	
	private tk2dSprite sprite;
	private float standardLeadingX;
	private bool flipCameraLeading;
	private float oppositeHoldTime;

	private void Start () {
		sprite = GetComponent<tk2dSprite>();
		// The starting lead becomes the size that both directions slide toward.
		standardLeadingX = cameraLeadingX;
	}

	private void OnLevelWasLoaded() {
		// A level load turns a negative lead back into its positive form.
		if(cameraLeadingX < 0) {
			cameraLeadingX *= -1;
		}
	}

	private void Update() {

		if(flipCameraLeading) {
			UpdateFlipLeading();
		}
		else {
			CheckFlipTrackingX();
		}
	}

	private void UpdateFlipLeading() {
		if(leadingRight && FacingRight() || !leadingRight && !FacingRight()) {
			leadingRight = !leadingRight;
		}

		if(leadingRight) {
			// With the defaults, sliding from 0.3 to -0.3 at 0.35 per second takes about 1.7
			// seconds.
			if(cameraLeadingX > -1*standardLeadingX) {
				cameraLeadingX -= flipLeadingSpeed * Time.deltaTime;
			}
			else {
				leadingRight = false;
				cameraLeadingX = -1*standardLeadingX;
				flipCameraLeading = false;
			}
		}
		else {
			if(cameraLeadingX < standardLeadingX) {
				cameraLeadingX += flipLeadingSpeed * Time.deltaTime;
			}
			else {
				leadingRight = true;
				cameraLeadingX = standardLeadingX;
				flipCameraLeading = false;
			}
		}
	}

	private bool FacingRight() {
		return !sprite.flippedX;
	}

	private void CheckFlipTrackingX() {
		if(cameraLeadingX > 0 && !FacingRight()) {
			oppositeHoldTime -= Time.deltaTime;
		}
		else if(cameraLeadingX < 0  && FacingRight()) {
			oppositeHoldTime += Time.deltaTime;
		}
		else {
			oppositeHoldTime = 0f;
		}

		// Holding left drives the timer negative and holding right drives it positive, so both
		// limits are checked.
		if(oppositeHoldTime >= switchAtHold || oppositeHoldTime <= -switchAtHold) {
			flipCameraLeading = true;
		}
	}
}
