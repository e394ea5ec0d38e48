/*
 * Gives an object hit points, temporary invincibility and death. A hit that gets through CheckHit
 * lowers life and starts a red-and-white flash, plus a timeout that ends invincibility after
 * invincibleLength seconds. When life reaches zero or below, Die plays the death effect and
 * deactivates a chosen object. Respawn restores full life and the Start position, and subclasses
 * override the virtual steps.
 */
using UnityEngine;
using System.Collections;

public class Life : MonoBehaviour
{	

	
	public GameObject deactivateWhenKilled;
	
	private Vector3 spawnLocation;
	
	public int lifeMax = 10;
	public int lifeCurrent;
	public string hitSound = "chesterHit";
	
	public bool invincible;
	public bool tempInvincible;
	public float invincibleLength = 1;
	
	public string deathEffect = "explosion";
	
	/// <summary>
	/// Flash alternates these two colours; index 0 is also the colour restored when invincibility
	/// ends.
	/// </summary>
	Color[] colors = new Color[2] { Color.white, Color.red };
	
	public bool pooled;
	public bool triggerFix;
	
	public Transform effectPoint;
	
	public BoxCollider boxCollider;
	public tk2dAnimatedSprite sprite;
	
	public bool invincTimeoutActive;
	
	// Use this for initialization
	void Start ()
	{
		spawnLocation = this.gameObject.transform.position;
	}
	
	protected virtual void ResetLevel () {
		lifeCurrent = lifeMax;
	}
	
	protected virtual void ResetScene() {
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// GetHit only sets tempInvincible; the timeout starts here on a later frame, and the
		// active flag keeps it from starting twice.
		if (tempInvincible && !invincTimeoutActive) {
			StartCoroutine(BeginTimeout());
		}
		
		if (triggerFix) {
			boxCollider.transform.position = boxCollider.transform.position + Vector3.zero;
		}
	}
	
	IEnumerator BeginTimeout() {
		invincTimeoutActive = true;
		yield return new WaitForSeconds(invincibleLength);
		tempInvincible = false;
		invincTimeoutActive = false;
		sprite.color = colors[0];
	}
	
	public void CheckHit(Vector2 hitParams) {
		// The y component acts as a flag: exactly 1 ignores invincibility. For example, (3, 1)
		// deals 3 damage even through invincibility.
		if (hitParams.y == 1) {
			CheckHit((int)hitParams.x, true);
		} else {
			CheckHit((int)hitParams.x, false);
		}
		
	}
	
	public virtual void CheckHit(int baseDamage, bool ignoreInvincible) {
		// A permanently invincible object also shows a block effect; temporary invincibility
		// absorbs the hit silently.
		if (!ignoreInvincible && (tempInvincible || invincible)) {
			if (invincible) {
				EffectManager.CreateEffect("block", effectPoint);
			}
			
			return;
		}
			
		GetHit(baseDamage);

	}
	
	private void GetHit(int baseDamage) {
		SetLife(lifeCurrent - baseDamage);
		tempInvincible = true;
		
		if (lifeCurrent <= 0) {			
			Die();
		} else {
			StartCoroutine(Flash(.05f));
			
			AudioController.Play(hitSound);

			// Picks an effect prefab by damage; for example, 3 damage spawns hit3.
			PoolManager.Pools["Effect"].Spawn(PoolManager.Pools["Effect"].prefabs["hit"+(baseDamage)], effectPoint.position, effectPoint.rotation);
			PoolManager.Pools["Effect"].Spawn(PoolManager.Pools["Effect"].prefabs["explosion"], effectPoint.position, effectPoint.rotation);
		}
	}
	
	public virtual void Die() {
		EffectManager.CreateEffect(deathEffect, effectPoint);
		deactivateWhenKilled.SetActive(false);
	}
	
	public virtual void Die(bool miniCheckpoint) {
	}
	
	public virtual void Respawn() {
		SetLife(lifeMax);
		tempInvincible = false;
		invincTimeoutActive = false;
		deactivateWhenKilled.gameObject.SetActive(true);
		ReturnToSpawn();
	}
	
	protected virtual void ReturnToSpawn () {
		gameObject.transform.position = spawnLocation;
	}
	
	public virtual void SetLife(int newLife) {
		lifeCurrent = newLife;
		if (lifeCurrent > lifeMax) {
			lifeCurrent = lifeMax;
		}
	}
	
	public IEnumerator Flash(float intervalTime)
	{
		int index = 0;
		
		while (tempInvincible) {
			sprite.color = colors[index % 2];
			index ++;
			
			yield return new WaitForSeconds(intervalTime);
		}
	}
}
