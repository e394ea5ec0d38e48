/*
 * Creates the named effect at this transform every fireEvery seconds while enabled. Each coroutine
 * run starts the next one, and OnDisable stops the chain.
 */
using UnityEngine;
using System.Collections;

public class CostantEffect : MonoBehaviour {

	public string effectName;
	public float fireEvery = 1.0f;

	private void OnEnable() {
		StartCoroutine ("FireEffect");
	}

	private void OnDisable() {
		StopAllCoroutines ();
	}

	IEnumerator FireEffect() {

		yield return new WaitForSeconds(fireEvery);
		EffectManager.CreateEffect (effectName, transform);
		StartCoroutine ("FireEffect");
	}
}
