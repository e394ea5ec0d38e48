/*
 * On each enable, slides the object in from an offset while scaling it from zero to targetScale,
 * and turns its AutoAttack on. After a randomised firing time, the coroutine turns AutoAttack off
 * and sets flyAway, so Update sends the object drifting left. OnEnable sets the start time and
 * random speed that Update's lerp reads.
 */
using UnityEngine;
using System.Collections;

public class GrowOnEnable : MonoBehaviour
{
	public float targetScale;
	public float speed;
	public float firingTimeBase = 4f;
	public float range;

	float startTime;
	public Vector3 origLocation;
	bool scaling = false;
	float firingTimeUse;
	float speedUse;
	public Vector3 flyAwayLocation;
	public Vector3 flyFromLocation;
	bool flyAway = false;

	void OnEnable() {

		// A zero origLocation counts as unset, so the first enable records the current position
		// and later enables restore it.
		if (origLocation == Vector3.zero) {
			origLocation = transform.localPosition;
		} else { 
			transform.localPosition = origLocation;
		}

		flyAwayLocation = origLocation + new Vector3(-10, 0, 0);
		// Subtracting -15 puts the entry point 15 units to the right; for example, an origin of
		// (2,0,0) gives (17,0,0).
		flyFromLocation = origLocation - new Vector3(-15, 0, 0);
		flyAway = false;

		speedUse = speed * Random.Range(0.5f,3);

		firingTimeUse = firingTimeBase * Random.Range(.75f,1.25f);
		startTime = Time.time;

		gameObject.transform.localScale = new Vector3(0, 0, 0);
		scaling = true;
		gameObject.GetComponent<AutoAttack>().enabled = true;
		StartCoroutine(FlyAwayWait());
	}

	void Update() {

		// Lerp clamps frac at 1, so after 1/speedUse seconds the object rests at origLocation and
		// full scale.
		float frac = (Time.time - startTime) * speedUse;

		if (flyAway) {

			// Moves left at 15 units per second and no longer reads frac.
			transform.Translate(-15 * Time.deltaTime, 0, 0);

		} else {

			transform.localPosition = Vector3.Lerp(flyFromLocation, origLocation, frac);
			
			transform.localScale = Vector3.Lerp(new Vector3(0,0,0), new Vector3(targetScale, targetScale, targetScale), frac);

		}
	}

	IEnumerator FlyAwayWait() {
		yield return new WaitForSeconds(firingTimeUse);
		gameObject.GetComponent<AutoAttack>().enabled = false;
		startTime = Time.time;
		flyAway = true;
	}
}
