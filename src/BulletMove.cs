/*
 * Moves the bullet along its local axes each frame by speed times speedMod. Spawning resets
 * speedMod to 1. Enemy bullets are also scaled by StyleManager's movement rate and world time
 * scale.
 */
using UnityEngine;

public class BulletMove : BulletBase {
	
	public Vector3 speed = Vector3.zero;
		
	
	protected virtual void Start () {
	
	}
	
	protected virtual void OnSpawned () {
		speedMod = 1f;
	}

	protected virtual void Update () {
		MoveBullet();
	}
	
	
	protected void MoveBullet () {
		Vector3 moveSpeed = speed * speedMod;
		if (enemyBullet) {
			moveSpeed *= StyleManager.EnemyMovementRate() * StyleManager.worldTimeScale;
		}
		transform.Translate( moveSpeed * Time.deltaTime);	
	}
}
