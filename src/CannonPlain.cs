/*
 * When Fire is called, spawns bulletName from the "Bullet" pool at fireLocation's position and
 * rotation, plus the named effect unless effectName is empty. It has no timing of its own.
 */
using UnityEngine;

public class CannonPlain : MonoBehaviour {

	public string bulletName;
	public string effectName;
	public Transform fireLocation;
	public Transform effectLocation;

	public void Fire() {
		PoolManager.Pools["Bullet"].Spawn(
			PoolManager.Pools["Bullet"].prefabs[bulletName],
			fireLocation.position, fireLocation.rotation);

		if(effectName != string.Empty) {
			EffectManager.CreateEffect(effectName, effectLocation);
		}
	}

}
