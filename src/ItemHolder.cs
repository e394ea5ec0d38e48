/*
 * Breakable container damaged by player bullets or by CheckHit. Each hit blinks, plays a hit
 * effect and costs one life, followed by an invincible window of invincibleTime. At zero life it
 * plays the destroy effect, deactivates an object and drops an item at every location.
 */
using UnityEngine;

public class ItemHolder : MonoBehaviour
{

	public Transform[] itemLocations;
	public Transform effectPoint;
	public int containerLife = 3;
	public float invincibleTime = 0.1f;

	bool tempInvincible;

	public string effectHit;
	public string effectDestroy;
	public GameObject deactivate;
	public Blink[] blink;

	void OnTriggerEnter(Collider other){
		if (other.CompareTag("PlayerBullet")){
			// The bullet is flagged for destruction even while the container is invincible.
			other.GetComponent<EnemyCollision>().destroyThis = true;
			if (!tempInvincible){
				SetInvincible();
				Hit();		
			}
		}
	}
	
	// new version of OnTriggerEnter
	public void CheckHit(Vector2 hitParams){
		if (!tempInvincible){
			SetInvincible();
			Hit();		
		}
	}
	
	void SetInvincible(){
		tempInvincible = true;
		Invoke("EndInvincible", invincibleTime);
	}
	
	void EndInvincible(){
		tempInvincible = false;
	}
	
	void Hit(){
		foreach (Blink b in blink){
			b.BeginBlinking();
		}
		EffectManager.CreateEffect(effectHit, effectPoint);
		containerLife--;
		// With the default life of 3, the third hit reaches 0 and triggers Explode.
		if (containerLife <= 0){
			Explode();
		}
	}
	
	void Explode(){
		EffectManager.CreateEffect(effectDestroy, effectPoint);
		deactivate.SetActive(false);
		foreach(Transform loc in itemLocations){
			ItemManager.EnemyDrop(loc);
		}
	}

}
