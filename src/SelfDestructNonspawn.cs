/*
 * Hides its object a fixed time after each enable, with an optional named effect, so the object
 * can be reused.
 */
using UnityEngine;
using System.Collections;

public class SelfDestructNonspawn : MonoBehaviour {
	public float destructTime = 10f;
	public string destructEffect;

	void OnEnable(){
		StartCoroutine(StartDestruct());
	}
	
	IEnumerator StartDestruct(){
		yield return new WaitForSeconds(destructTime);
		// The effect is skipped when no effect name is set.
		if(destructEffect != string.Empty){
			EffectManager.CreateEffect(destructEffect, transform);
		}
		gameObject.SetActive(false);
	}
}
