/*
 * Returns this object to the Effect pool on the first Update it gets while active.
 */
using UnityEngine;

public class Despawn : MonoBehaviour {
	void Start () {

	}
	
	void Update () {
		PoolManager.Pools["Effect"].Despawn(transform);
	}
}
