/*
 * Despawns this pooled effect once every child has called MinusChild. The count resets to
 * childCount on each spawn.
 */
using UnityEngine;

public class EffectParant : MonoBehaviour {

	int				activeChildren;
	
	
	
	public void OnSpawned () {
		activeChildren = transform.childCount;
	}
	
	public void OnDespawned () {
	}
	
	void Update () {
		if (activeChildren <= 0) {
			PoolManager.Pools["Effect"].Despawn(transform);
		}
	}
	
	public void MinusChild () {
		activeChildren--;
	}
}
