/*
 * Returns a pooled object to its named pool after destrutTime seconds, optionally spawning a named
 * effect first; the timer restarts on each spawn, and ResetTimer can extend it.
 */
using UnityEngine;

public class SelfDestruct : MonoBehaviour {

	public string destructEffect;
	public float destrutTime = 10;
	public string pool = "Bullet";
	
	void OnSpawned () {
		CancelInvoke();
		Invoke("Destroy", destrutTime);
	}
	
	void Destroy () {
		if (destructEffect != string.Empty) {
			EffectManager.CreateEffect(destructEffect, transform);
		}
		PoolManager.Pools[pool].Despawn(transform);
	}
	
	public void DestroyNow () {
		CancelInvoke();
		Destroy();
	}
	
	public void ResetTimer (float extraTime) {
		CancelInvoke();
		Invoke("Destroy", destrutTime + extraTime);
	}
}
