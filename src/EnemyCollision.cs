/*
 * Handles hits from a pooled projectile. A collider tagged damageTag gets a CheckHit message. A
 * collider tagged missTag counts as a miss only when destroyOnHit is set. Either case can spawn an
 * effect and flag the projectile. The next Update returns goDespawn to the Bullet pool.
 */
using UnityEngine;

public class EnemyCollision : MonoBehaviour {
	public Transform	goDespawn;
	
	public 	bool	ignoreInvincible;
	
	public	bool	destroyOnHit = true;
	
	public	string	damageTag = "Player";
	public	string	missTag = "Ground";
	
	public string	damageEffect = "explosion";
	public	string	missEffect;
	
	public	int		baseDamage = 2;
	
	public	bool	destroyThis;
	
	void OnTriggerEnter (Collider other) {
		CheckForHit(other);
	}
	
	protected void CheckForHit (Collider other) {
		if (other.gameObject.CompareTag(damageTag)) {
			HitTarget(other);
		} else if (destroyOnHit && other.gameObject.tag == missTag) {
			Miss();
		}
	}
	
	protected virtual void Miss () {
		if (missEffect != string.Empty) EffectManager.CreateEffect(missEffect, transform);
		if (destroyOnHit) destroyThis = true;
	}
	
	protected virtual void HitTarget (Collider other) {
		Vector2	dmgSend;
		// The damage is packed into a Vector2, with x holding baseDamage and y set to 1 when
		// invincibility is ignored and 0 otherwise.
		dmgSend = new Vector2(baseDamage, 0);
		if (ignoreInvincible) dmgSend.y = 1;
		other.SendMessage("CheckHit", dmgSend);
		if (damageEffect != string.Empty) EffectManager.CreateEffect(damageEffect, transform);
		if (destroyOnHit) destroyThis = true;
	}
	
	void Update () {
		// The despawn is deferred to Update and removes goDespawn, which may be a different
		// transform from this one.
		if (destroyThis) {
			PoolManager.Pools["Bullet"].Despawn(goDespawn);
			destroyThis = false;
		}
	}
}
