/*
 * Tracks whether this object is inside a trigger tagged ActiveEnemyZone, set on entry, cleared on
 * exit.
 */
using UnityEngine;

public class ActiveZone : MonoBehaviour {
	public bool inActiveZone;

	void OnTriggerEnter (Collider other) {
		if(other.CompareTag("ActiveEnemyZone")){
			inActiveZone = true;
		}
	}

	void OnTriggerExit (Collider other) {
		if(other.CompareTag("ActiveEnemyZone")){
			inActiveZone = false;
		}
	}
}
