/*
 * Sorts out overlapping pooled clouds. On entering an Enemy-tagged collider, a cloud sends its
 * spawn time there. A receiving cloud that spawned later than the sender despawns itself to the
 * "Cloud" pool.
 */
using UnityEngine;

public class CheckCloudOverlap : MonoBehaviour {

	private float spawnTime;

	void OnSpawned() {
		spawnTime = Time.time;
	}

	void OnTriggerEnter(Collider other) {
		
		if(other.CompareTag("Enemy")) {
			other.SendMessage("CheckDestruction", spawnTime, SendMessageOptions.DontRequireReceiver );
		}
	}

	public void CheckDestruction(float otherSpawnTime) {
		if(otherSpawnTime < spawnTime) {
			PoolManager.Pools["Cloud"].Despawn(transform);
		}
	}

}
