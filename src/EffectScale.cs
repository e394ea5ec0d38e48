/*
 * Multiplies the local scale by scaleRate on every physics step, so 1.1 compounds to about 2.59x
 * after 10 steps. OnSpawned records the scale and OnDespawned restores it, so each reuse from the
 * pool starts at the recorded size.
 */
using UnityEngine;

public class EffectScale : MonoBehaviour {
	public 			float 	scaleRate = 1.1f;
	
	public			bool	randomize;
	
	public			Vector3	origScale;
	
	private	float	scaleUse;
	
	void Awake () {
	}
	
	public void OnSpawned () {
		origScale = transform.localScale;
	}
	
	public void OnDespawned () {
		transform.localScale = origScale;
	}
	
	void FixedUpdate () {
		gameObject.transform.localScale *= scaleRate;
	}
}
