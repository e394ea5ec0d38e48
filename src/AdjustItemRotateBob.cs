/*
 * After a delay on each enable, swaps the linked ItemRotateBob's speed and loop length for set
 * values, saving the previous ones so disabling restores them.
 */
using UnityEngine;
using System.Collections;

public class AdjustItemRotateBob : MonoBehaviour {
	public ItemRotateBob itemRotateBob;
	public float delay = 0.5f;
	public float setSpeed;
	public float setLoopLength;
	private float oldSpeed;
	private float oldLoopLength;
	private bool changed;

	void OnEnable() {
		StartCoroutine(StartSpinning());
	}
	
	void OnDisable() {
		// Skips the restore until ChangeSettings has run, because the old values are saved only
		// there.
		if (changed)
			ResetSettings();
	}

	public void ChangeSettings() {
		itemRotateBob.Reset();
		oldSpeed = itemRotateBob.speed;
		oldLoopLength = itemRotateBob.loopLength;
		
		itemRotateBob.speed = setSpeed;
		itemRotateBob.loopLength = setLoopLength;
		changed = true;
	}

	private IEnumerator StartSpinning(){
		yield return new WaitForSeconds(delay);
		ChangeSettings();
	}

	private void ResetSettings() {
		itemRotateBob.speed = oldSpeed;
		itemRotateBob.loopLength = oldLoopLength;
		itemRotateBob.Reset();
		changed = false;
	}
}
