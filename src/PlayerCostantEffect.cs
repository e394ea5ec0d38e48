/*
 * While the object is enabled, creates the named effect at its transform every fireEvery seconds.
 * Each run of the coroutine waits, fires, then starts the next run. Disabling stops the chain.
 */
using UnityEngine;
using System.Collections;

public class PlayerCostantEffect : MonoBehaviour {
	
	public string effectName;
	
	public float fireEvery = 1.00f;
	
	void OnEnable()
	{
		StartCoroutine( FireEffect() );
	}
	
	void OnDisable()
	{
		StopAllCoroutines();
	}
	
	IEnumerator FireEffect()
	{
		yield return new WaitForSeconds( fireEvery );
		EffectManager.CreateEffect( effectName, transform );
		StartCoroutine( FireEffect() );
	}
}
