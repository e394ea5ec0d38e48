/*
 * Pressing G spawns the "hit1" effect from the Effect pool at this object's position and rotation.
 */
using UnityEngine;

public class EffectTesr : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
		if (Input.GetKeyDown(KeyCode.G)) {
			PoolManager.Pools["Effect"].Spawn(PoolManager.Pools["Effect"].prefabs["hit1"], transform.position, transform.rotation);
		}
	}
}
